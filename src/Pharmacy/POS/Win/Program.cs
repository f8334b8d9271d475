/*
 * Starts the cashier application and runs its login and main-window loop. After WinForms setup,
 * the license attribute check and skin registration, it exits if another process with the same
 * name is running. It then loads settings, runs the update checks and a license check, and repeats
 * login and the main form while IsRestarting is true. IsRestarting is cleared at the start of
 * every pass, so only code run during login or the main form can ask for another pass. Any
 * exception that escapes is logged as an error and ends the program.
 */
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout.Customization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.UserManagement;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using UpdateService;

namespace Pharmacy.POS.Win
{
    [LicenseProvider(typeof(MyLicenseProvider))]
    static class Program
    {

        private static bool isRestarting = false;
        internal static bool IsRestarting
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isRestarting; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isRestarting = value; }
        }


        

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), STAThread]
        static void Main()
        {
            try
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
                // LicenseManager.Validate consults the provider named in the attribute on Program
                // and throws if no valid license is granted. That exception lands in the outer
                // catch.
                LicenseManager.Validate(typeof(Program));
                DevExpress.UserSkins.BonusSkins.Register();
                // The count includes this process, so a value above 1 means another copy with the
                // same process name is running.
                if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    System.Windows.Forms.MessageBox.Show("Программа уже запущена", CashRegisterLocalization.Identical);
                    System.Windows.Forms.Application.Exit();
                    return;
                }
                SessionManager.PrintCheque = true;
                IsRestarting = true;

                AppSettings.Load();
                UserLookAndFeel.Default.SkinName = AppSettings.ApplicationSkinName;

                #region Auto-Update App
                if (AppSettings.DistributeUpdateLocal)
                {
                    AppUpdateManager.RunUpdateService();
                }
                if (AppSettings.UpdateFromGlobalServer)
                {
                    // A true result from the global update check ends Main before any login.
                    if (AppUpdateManager.CheckForUpdateGlobal())
                        return;
                }
                else
                {
                    AppUpdateManager.CheckForUpdateLocalWithDiscovery();
                }
                #endregion
                // A true result here stops the program with the expired-key message.
                if (AppLicenseManager.CheckLicense())
                {
                    LoggerManager.InfoWinthMessageBox("Ключ лицензии истек!");
                    return;
                }
                do
                {
                    // Settings are reloaded on every pass, so a restart picks up changes made
                    // during the previous session.
                    AppSettings.Load();
                    IsRestarting = false;
                    LoginForm loginFrom = new LoginForm();
                    try
                    {
                        // FMVersion 4 uses OFDManager4 and any other value uses OFDManager. If the
                        // fiscal module check throws, an error box is shown and break leaves the
                        // loop, ending the program.
                        if (AppSettings.FMVersion == 4)
                        {
                            Manager.OFDManager4.CheckFMStat();
                        }
                        else
                        {
                            Manager.OFDManager.CheckFMStat();
                        }
                    }
                    catch (Exception)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(CashRegisterLocalization.YouCannotConnectToFiscalModule, CashRegisterLocalization.Identical, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                    if (loginFrom.ShowDialog() == DialogResult.OK)
                    {
                        // Application.Run blocks until the main form closes. A cancelled login
                        // skips it, and the loop condition is tested at once.
                        System.Windows.Forms.Application.Run(new CasherMainForm());
                    }
                } while (isRestarting == true);
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

    }
}
