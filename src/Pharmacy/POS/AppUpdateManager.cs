/*
 * Checks for application updates from two kinds of source, and can also serve this installation's
 * files to other machines. CheckForUpdateGlobal asks the REST update URL from the settings.
 * CheckForUpdateLocalWithDiscovery works on a background task: FindServiceAddress finds update
 * services on the local network by UDP discovery, and the first one found is used. In both paths
 * an update starts when SilentUpdate is on or the user answers Yes. RunUpdateService registers a
 * fixed set of files and starts the update server on a background task.
 */
using Baracode.Updater.Client;
using Baracode.Updater.Server;
using System;
using System.Collections.Generic;
using System.ServiceModel.Discovery;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Pharmacy.POS
{
    internal static class AppUpdateManager
    {
        /// <summary>
        /// Set while a discovery check's task runs and cleared on every exit path of that task, so
        /// CheckForUpdateLocalWithDiscovery returns at once instead of starting a second probe.
        /// </summary>
        private static bool checkForUpdateLocalWithDiscoveryRuning = false;
        /// <summary>
        /// Set only after UpdateServer.Run returns without throwing, so a failed start leaves it
        /// false and a later call tries again.
        /// </summary>
        private static bool serviceStarted = false;

        /// <summary>
        /// Returns true only when an update was found and the update process was started. It
        /// returns false when none is available, the user declines, or any step throws; in the last
        /// case the exception text is shown.
        /// </summary>
        internal static bool CheckForUpdateGlobal()
        {
            try
            {
                var updateClient = new UpdateClient(RestApiSetting.GetSetting().UpdateUrl);
                if (updateClient.UpdateAvailable())
                {
                    if (AppSettings.SilentUpdate || MessageBox.Show(Properties.Resources.UpdateFoundTitle, Properties.Resources.UpdateFoundMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Passes the path of the running executable to the update process.
                        updateClient.StartUpdateProcess(System.Reflection.Assembly.GetEntryAssembly().Location);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Sends a UDP discovery probe for IUpdateService and returns the address of every endpoint
        /// that answers, in response order. It returns an empty list when nothing answers or
        /// discovery throws, so callers only need to test Count.
        /// </summary>
        private static List<Uri> FindServiceAddress()
        {
            try
            {
                DiscoveryClient discoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());

                FindResponse findResponse = discoveryClient.Find(new FindCriteria(typeof(Baracode.Updater.Server.IUpdateService)));
                // The client is closed once the response is in, before its endpoints are read.
                discoveryClient.Close();

                if (findResponse.Endpoints.Count == 0)
                {
                    return new List<Uri>();
                }

                var endpoints = new List<Uri>();

                foreach (var item in findResponse.Endpoints)
                {
                    var address = item.Address.ToString();
                    endpoints.Add(item.Address.Uri);
                }

                return endpoints;
            }
            catch (Exception)
            {
                return new List<Uri>();
            }
        }

        /// <summary>
        /// Returns immediately, because the probe, the check and any prompt run on a pool thread.
        /// If the user accepts or SilentUpdate is on, the update process is started and the
        /// application exits.
        /// </summary>
        internal static void CheckForUpdateLocalWithDiscovery()
        {
            if (checkForUpdateLocalWithDiscoveryRuning)
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                try
                {
                    AppUpdateManager.checkForUpdateLocalWithDiscoveryRuning = true;

                    var endpoints = FindServiceAddress();

                    if (endpoints.Count == 0)
                    {
                        AppUpdateManager.checkForUpdateLocalWithDiscoveryRuning = false;
                        return;
                    }

                    // Only the first discovered endpoint is tried. If it throws, the catch below
                    // reports the error and no other endpoint is used.
                    var updateClient = new UpdateClient(endpoints[0].ToString());
                    if (updateClient.UpdateAvailable())
                    {
                        if (AppSettings.SilentUpdate || MessageBox.Show(Properties.Resources.UpdateFoundTitle, Properties.Resources.UpdateFoundMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            updateClient.StartUpdateProcess(System.Reflection.Assembly.GetEntryAssembly().Location);
                            // Off the UI thread, Application.Exit is posted through the first open
                            // form's BeginInvoke so it runs on that form's thread. With no open
                            // forms, or already on that thread, it is called directly.
                            var mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                            if (mainForm != null && mainForm.InvokeRequired)
                                mainForm.BeginInvoke(new Action(Application.Exit));
                            else
                                Application.Exit();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                // Reached after success, after a declined prompt and after a caught exception, so
                // the guard is released in each case.
                AppUpdateManager.checkForUpdateLocalWithDiscoveryRuning = false;
            });
        }

        /// <summary>
        /// Starts the update server at most once per process. The outer catch covers only
        /// scheduling the task; errors inside the task are shown from the pool thread.
        /// </summary>
        internal static void RunUpdateService()
        {
            try
            {
                if (serviceStarted)
                {
                    return;
                }
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The settings file path comes first, and the other entries are bare file
                        // names.
                        var filesPathArr = new string[]
                        {
                        AppSettings.SettingsPath,
                        "PharmacyPOS.exe",
                        "TechSrv.exe",
                        "nlog.config",
                        "Pharmacy.Labels.dll",
                        "Pharmacy.POS.Logic.dll",
                        "Pharmacy.POS.Model.dll",
                        "System.Runtime.CompilerServices.Unsafe.dll",
                        "log4net.dll",
                        "NLog.dll",
                        "Newtonsoft.Json.dll",
                        "System.Memory.dll",
                        "System.Buffers.dll",
                        "Dapper.dll",
                        "ZXing.dll",
                        "DevExpress.BonusSkins.v18.2.dll",
                        "DevExpress.Data.v18.2.dll",
                        "DevExpress.Persistent.Base.v18.2.dll",
                        "DevExpress.Printing.v18.2.Core.dll",
                        "DevExpress.Utils.v18.2.dll",
                        "DevExpress.XtraBars.v18.2.dll",
                        "DevExpress.XtraEditors.v18.2.dll",
                        "DevExpress.XtraGrid.v18.2.dll",
                        "DevExpress.XtraLayout.v18.2.dll",
                        };

                        foreach (var item in filesPathArr)
                        {
                            UpdateServer.AddRemoteFile(new RemoteFile(item));
                        }

                        // Added with SkipIfExist set, unlike the files above.
                        UpdateServer.AddRemoteFile(new RemoteFile("hardware.options.xml") { SkipIfExist = true });

                        // The server name carries this computer's name: a machine named POS1 gives
                        // "PharmacyPOSServer POS1".
                        UpdateServer.Run(string.Format("PharmacyPOSServer {0}", System.Environment.MachineName), true);

                        serviceStarted = true;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
