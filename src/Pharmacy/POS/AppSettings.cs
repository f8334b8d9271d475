/*
 * Keeps the till's settings in static fields, filled from the executable's configuration file and
 * written back to it. Load reads the connection string first and then each appSettings key in a
 * fixed order. When a key is missing, several readers store a default in the field and also write
 * that default into the file; others just leave the field at its initial value. Every write goes
 * through SetSetting, which adds or replaces one key on an opened Configuration, followed by Save
 * and RefreshSection, so later reads through ConfigurationManager.AppSettings see the new text.
 * Keys are built with nameof, so renaming a field, property or parameter changes the key looked up
 * in the file.
 */
using Pharmacy.POS.Properties;
using System;
using System.Configuration;
using System.Deployment.Application;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS
{
    public static class AppSettings
    {
        /// <summary>
        /// Starts false, and LoadSilentUpdate replaces it only when the stored text parses as a
        /// bool. An unreadable value therefore leaves it false, while a missing key makes it true.
        /// </summary>
        private static bool silentUpdate = false;
        private static string connectionString;
        private static string barcodeDeviceName;
        private static string applicationSkinName;
        private static float restGridViewFontSize;
        private static float chequeGridViewFontSize;
        private static bool restPanelIsVertical;
        private static bool updateFromGlobalServer;
        private static bool distributeUpdateLocal;
        private static bool importChequeFromMSExcel;
        private static bool productLabelIsRequired = false;
        /// <summary>
        /// The 3 here matches the default that LoadFMVersion writes when the FMVersion key is
        /// missing, so the field and the file agree on a first run.
        /// </summary>
        private static int fmVersion=3;

        /// <summary>
        /// Stays null until LoadFMNumber finds the FiscalModulNumber key. When the key is missing,
        /// an empty entry is written to the file but this field is left as it was.
        /// </summary>
        private static string fiscalModulNumber;

        public static bool SilentUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => silentUpdate;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => silentUpdate = value;
        }

        /// <summary>
        /// Set by LoadConectionString from the cnString entry; nothing in this class writes it back
        /// to the file.
        /// </summary>
        internal static string ConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => connectionString;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => connectionString = value;
        }

        public static string BarcodeDeviceName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => barcodeDeviceName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => barcodeDeviceName = value;
        }

        public static string ApplicationSkinName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => applicationSkinName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => applicationSkinName = value;
        }

        public static float RestGridViewFontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => restGridViewFontSize;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => restGridViewFontSize = value;
        }

        public static float ChequeGridViewFontSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => chequeGridViewFontSize;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => chequeGridViewFontSize = value;
        }

        public static bool RestPanelIsVertical
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => restPanelIsVertical;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => restPanelIsVertical = value;
        }

        /// <summary>
        /// Указывает откуда загружать обновления, если true=глобального сервера. Если false= локального сервера
        /// </summary>
        public static bool UpdateFromGlobalServer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => updateFromGlobalServer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => updateFromGlobalServer = value;
        }

        public static bool DistributeUpdateLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => distributeUpdateLocal;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => distributeUpdateLocal = value;
        }

        public static bool ImportChequeFromMSExcel { [MethodImpl(MethodImplOptions.NoInlining)]
            get => importChequeFromMSExcel;
          [MethodImpl(MethodImplOptions.NoInlining)]
            set => importChequeFromMSExcel = value; }
        public static bool ProductLabelIsRequired { [MethodImpl(MethodImplOptions.NoInlining)]
            get => productLabelIsRequired;
         [MethodImpl(MethodImplOptions.NoInlining)]
            set => productLabelIsRequired = value; }

        /// <summary>
        /// The setter changes only memory; the FMVersion key in the file is written by
        /// SaveFMVersion alone.
        /// </summary>
        public static int FMVersion { [MethodImpl(MethodImplOptions.NoInlining)]
            get => fmVersion;
          [MethodImpl(MethodImplOptions.NoInlining)]
            set => fmVersion = value; }

        public static string FiscalModulNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => fiscalModulNumber;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => fiscalModulNumber = value;
        }


        /// <summary>
        /// Runs the readers one after another. A missing cnString entry, or an unparsable bool, int
        /// or float value, throws and stops the run, leaving the later settings at their initial
        /// values. Each reader that writes a default opens, saves and refreshes the file on its
        /// own, so a first run with none of the keys present saves the file seven times.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Load()
        {
            LoadConectionString();
            LoadSilentUpdate();
            LoadBarcodeDeviceID();
            LoadAppSkin();
            LoadRestGridViewFontSize();
            LoadRestPanelIsVertical();
            LoadUpdateFromGlobalServer();
            LoadDistributeUpdateLocal();
            LoadImportChequeFromMSExcel();
            LoadProductLabelIsRequired();
            LoadFMVersion();
            LoadFMNumber();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadFMNumber()
        {
            // The key is the property name FiscalModulNumber, the same one SaveFiscalModulNumber
            // writes.
            if (ConfigurationManager.AppSettings[nameof(FiscalModulNumber)] != null)
            {
                FiscalModulNumber = ConfigurationManager.AppSettings[nameof(FiscalModulNumber)].ToString();
            }
            else
            {
                // Writes an empty value under the key but does not assign the property, which
                // keeps its initial null on this run; the next Load reads the empty text back.
                SaveFiscalModulNumber("");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveFiscalModulNumber(string fmNumber)
        {
            // Same open, set, save and refresh sequence as SaveCustomSettings, with the key fixed
            // to FiscalModulNumber. The in-memory property is not updated here; only a later
            // LoadFMNumber picks the new number up.
            System.Configuration.Configuration config = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            SetSetting(config, nameof(FiscalModulNumber), fmNumber);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadFMVersion()
        {
            if (ConfigurationManager.AppSettings[nameof(FMVersion)] != null)
            {
                // int.Parse throws FormatException on text such as "3a" and OverflowException
                // beyond int range; unlike LoadSilentUpdate, there is no TryParse fallback here.
                FMVersion = int.Parse(ConfigurationManager.AppSettings[nameof(FMVersion)].ToString());
            }
            else
            {
                // The field already holds 3 from its initializer, so only the file needs the
                // default.
                SaveFMVersion(3);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveFMVersion(int fmVersion) 
        {
            // Stored as plain integer text, so 3 becomes "3", which LoadFMVersion parses back.
            SaveCustomSettings(nameof(FMVersion), fmVersion.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveBarcodeSettings()
        {
            System.Configuration.Configuration config = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            // Writes whatever the BarcodeDeviceName property currently holds, under the key
            // LoadBarcodeDeviceID reads, so the property has to be set before this call.
            SetSetting(config, nameof(BarcodeDeviceName), BarcodeDeviceName); 


            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveHardwareId(string hardwareId)
        {
            System.Configuration.Configuration config = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            // nameof(hardwareId) yields the parameter name, so the key is "hardwareId"; no reader
            // in this class loads it.
            SetSetting(config, nameof(hardwareId), hardwareId);


            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveFMnumber(string fmNumber)
        {
            System.Configuration.Configuration config = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            // The key is the parameter name "fmNumber". It is separate from the
            // "FiscalModulNumber" key that SaveFiscalModulNumber writes and LoadFMNumber reads.
            SetSetting(config, nameof(fmNumber), fmNumber);


            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadConectionString()
        {
            // ConnectionStrings returns null for a missing cnString entry, and ToString then
            // throws NullReferenceException. Because Load calls this first, such a file stops
            // every other setting from loading.
            ConnectionString = ConfigurationManager.ConnectionStrings["cnString"].ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadSilentUpdate()
        {
            // The key is the field name silentUpdate, lowercase first, not the property name.
            if (ConfigurationManager.AppSettings[nameof(silentUpdate)] != null)
            {
                bool result;
                // TryParse accepts "true" or "false" in any letter case; any other text leaves the
                // property unchanged.
                if (bool.TryParse(ConfigurationManager.AppSettings[nameof(silentUpdate)], out result))
                {
                    SilentUpdate = result;
                }
            }
            else
            {
                // A missing key turns silent updates on and records "true" in the file.
                SilentUpdate = true;
                SaveCustomSettings(nameof(silentUpdate), "true");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadBarcodeDeviceID()
        {
            // No default is written when the key is missing, so BarcodeDeviceName stays null until
            // it is set and saved through SaveBarcodeSettings.
            if (ConfigurationManager.AppSettings[nameof(BarcodeDeviceName)] != null)
            {
                BarcodeDeviceName = ConfigurationManager.AppSettings[nameof(BarcodeDeviceName)];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveCustomSettings(string key, string value)
        {
            // ConfigurationUserLevel.None opens the executable's own config file, not a per-user
            // one.
            System.Configuration.Configuration config = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            SetSetting(config, key, value);


            // Without RefreshSection, the cached appSettings section would keep returning the old
            // text to ConfigurationManager.AppSettings readers, such as CpPath or a later Load.
            // Exceptions from Save are not caught here and reach the caller.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetSetting(System.Configuration.Configuration config, string key, string value)
        {
            // An absent key is added; an existing key has its Value replaced in place, so each key
            // keeps a single entry holding the latest value.
            if (config.AppSettings.Settings[key] == null)
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
        }

        /// <summary>
        /// The configuration file's name, as it is served to the other tills beside the program.
        /// </summary>
        public static string SettingsPath { [MethodImpl(MethodImplOptions.NoInlining)]
            get => Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile); }

        /// <summary>
        /// The folder of the program's own log files, ending with a separator.
        /// </summary>
        public static string LogsPath { [MethodImpl(MethodImplOptions.NoInlining)]
            get => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs") + Path.DirectorySeparatorChar; }

        /// <summary>
        /// Names of the print jobs.
        /// </summary>
        public static string ChequeDescription { [MethodImpl(MethodImplOptions.NoInlining)] get => "Чек"; }
        /// <summary>
        /// Fixed print-job names for a Z-report and its duplicate, taken from code rather than from
        /// the configuration file.
        /// </summary>
        public static string ZReportDescription { [MethodImpl(MethodImplOptions.NoInlining)] get => "Z-отчёт"; }
        public static string ZReportDublicateDescription { [MethodImpl(MethodImplOptions.NoInlining)] get => "Дубликат Z-отчёта"; }

        /// <summary>
        /// The external program started when a cheque by marking code closes, and its arguments.
        /// </summary>
        public static string CpPath { [MethodImpl(MethodImplOptions.NoInlining)]
            get => ConfigurationManager.AppSettings[nameof(CpPath)]; }
        /// <summary>
        /// Both command settings are read from ConfigurationManager on each get rather than cached,
        /// so they follow RefreshSection after a save and return null when the key is absent.
        /// </summary>
        public static string ReceiptCpCommand { [MethodImpl(MethodImplOptions.NoInlining)]
            get => ConfigurationManager.AppSettings[nameof(ReceiptCpCommand)]; }

        /// <summary>
        /// How many minutes back the main window looks for documents; 60 when the key is missing.
        /// </summary>
        public static int GetDocumentsLifeTime { [MethodImpl(MethodImplOptions.NoInlining)]
            get => int.TryParse(ConfigurationManager.AppSettings[nameof(GetDocumentsLifeTime)], out int minutes) ? minutes : 60; }

        public static string ProductVersion { [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                // IsNetworkDeployed is true only under a ClickOnce deployment, and then the
                // deployment's version is returned. Otherwise the product version comes from the
                // executing assembly's file version resource.
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    return ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                }
                else
                {
                    FileVersionInfo fi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    return fi.ProductVersion;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveAppSkin(string skinName)
        {
          
            // The key is the field name applicationSkinName, which LoadAppSkin reads; the
            // in-memory ApplicationSkinName is not changed here.
            SaveCustomSettings(nameof(applicationSkinName), skinName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadAppSkin()
        {
            if (ConfigurationManager.AppSettings[nameof(applicationSkinName)] != null)
            {
               ApplicationSkinName = ConfigurationManager.AppSettings[nameof(applicationSkinName)];
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveRestGridViewFontSize(float size)
        {
            // float.ToString uses the current culture, so under a decimal-comma culture 9.5 is
            // stored as "9,5". LoadRestGridViewFontSize parses with the current culture as well,
            // so the value round-trips only while the culture stays the same.
            SaveCustomSettings(nameof(restGridViewFontSize), size.ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveChequeGridViewFontSize(float size)
        {
            SaveCustomSettings(nameof(chequeGridViewFontSize), size.ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadRestGridViewFontSize()
        {
            // Loads both the rest and the cheque font sizes. Each is applied only when its key
            // exists; otherwise its field stays 0, and no default is written.
            if (ConfigurationManager.AppSettings[nameof(restGridViewFontSize)] != null)
            {
                // float.Parse throws FormatException on text it cannot read, which aborts Load at
                // this step.
                RestGridViewFontSize = float.Parse(ConfigurationManager.AppSettings[nameof(restGridViewFontSize)].ToString());
            }
            if (ConfigurationManager.AppSettings[nameof(chequeGridViewFontSize)] != null)
            {
                ChequeGridViewFontSize = float.Parse(ConfigurationManager.AppSettings[nameof(chequeGridViewFontSize)].ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveRestPanelIsVertical(bool value)
        {
            // bool.ToString writes "True" or "False", which bool.Parse reads back regardless of
            // case.
            SaveCustomSettings(nameof(restPanelIsVertical), value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadRestPanelIsVertical()
        {
            if (ConfigurationManager.AppSettings[nameof(restPanelIsVertical)] != null)
            {
                // No default is written, so a missing key leaves the flag false; any text other
                // than a bool makes bool.Parse throw.
                RestPanelIsVertical = bool.Parse(ConfigurationManager.AppSettings[nameof(restPanelIsVertical)].ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveUpdateFromGlobalServer(bool value)
        {
            SaveCustomSettings(nameof(updateFromGlobalServer), value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadUpdateFromGlobalServer()
        {
            if (ConfigurationManager.AppSettings[nameof(updateFromGlobalServer)] != null)
            {
                UpdateFromGlobalServer = bool.Parse(ConfigurationManager.AppSettings[nameof(updateFromGlobalServer)].ToString());
            }
            else
            {
                // A missing key selects the global server and records "True" in the file.
                UpdateFromGlobalServer = true;
               SaveCustomSettings(nameof(updateFromGlobalServer), true.ToString());

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveDistributeUpdateLocal(bool value)
        {
            SaveCustomSettings(nameof(distributeUpdateLocal), value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadDistributeUpdateLocal()
        {
            if (ConfigurationManager.AppSettings[nameof(distributeUpdateLocal)] != null)
            {
                 DistributeUpdateLocal=bool.Parse(ConfigurationManager.AppSettings[nameof(distributeUpdateLocal)].ToString());
            }
            else
            {
                // The false default is assigned explicitly and stored as "False", so the key
                // exists in the file afterwards.
                DistributeUpdateLocal = false;
                SaveCustomSettings(nameof(distributeUpdateLocal), false.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveImportChequeFromMSExcel(bool value)
        {
            SaveCustomSettings(nameof(importChequeFromMSExcel), value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadImportChequeFromMSExcel()
        {
            if (ConfigurationManager.AppSettings[nameof(importChequeFromMSExcel)] != null)
            {
                // bool.Parse throws on unrecognized text, so an edited value such as "yes" stops
                // Load here.
                ImportChequeFromMSExcel = bool.Parse(ConfigurationManager.AppSettings[nameof(importChequeFromMSExcel)].ToString());
            }
            else
            {
                ImportChequeFromMSExcel = false;
                SaveCustomSettings(nameof(importChequeFromMSExcel), false.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadProductLabelIsRequired()
        {
            if (ConfigurationManager.AppSettings[nameof(productLabelIsRequired)] != null)
            {
                // An unparsable value throws at this step, so LoadFMVersion and LoadFMNumber do
                // not run.
                ProductLabelIsRequired = bool.Parse(ConfigurationManager.AppSettings[nameof(productLabelIsRequired)].ToString());
            }
            else
            {
                // A missing key means labels are required, and that default is written to the
                // file so the next run reads the same value.
                ProductLabelIsRequired = true;
                SaveCustomSettings(nameof(productLabelIsRequired), true.ToString());
            }
        }
    }
}
