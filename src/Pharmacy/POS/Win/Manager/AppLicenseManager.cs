/*
 * Checks the application's license at startup and reports whether it was refreshed from the
 * license provider. CheckLicense first gets the fiscal module terminal ID. For FM version 4 it
 * refreshes the stored drive number from the local smart-card reader service, starts a background
 * sync, and then reads the last Z-report; other versions read the current shift. It saves the
 * hardware ID and FM number to settings and then asks LicenseAPIClient for a license keyed by
 * hardware ID, writing and loading it into License_v4.Default. If that fails, the license already
 * loaded must pass hardware, FM-number and expiry checks.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Pharmacy.POS.Win.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pharmacy.POS.Win.Manager;
using System.Net.Http;

namespace Pharmacy.POS.Win.Manager
{
    public class AppLicenseManager
    {
        /// <summary>
        /// Shape of each item in the JSON array returned by the smart-card reader endpoint; only
        /// FactoryID is read.
        /// </summary>
        private class FiscalDriveInfo
        {
            public string ReaderName { get; set; }

            public string ATR { get; set; }

            public string Description { get; set; }

            public string FactoryID { get; set; }

            public string AppletVersion { get; set; }
        }

        /// <summary>
        /// Evaluated on every access rather than cached, so it reflects any license loaded later.
        /// </summary>
        public static bool IsLicensed =>  License_v4.Default.IsLicensed();

        /// <summary>
        /// Returns the value's string form, or an empty string when the loaded license has no such
        /// key.
        /// </summary>
        public static string GetLicenseInformation(string keyName)
        {
            
            if (License_v4.Default.LicenseInformation().ContainsKey(keyName))
                return License_v4.Default.LicenseInformation()[keyName].ToString();
            
            return "";
        }

        /// <summary>
        /// Returns a culture-formatted long date, or an empty string when no valid license is
        /// loaded.
        /// </summary>
        public static string GetExpirationDate()
        {
            if (License_v4.Default.IsLicensed())
                return License_v4.Default.ExpirationDate().ToLongDateString();

            return string.Empty;
        }

        /// <summary>
        /// Status 1 and 3 always install the returned license, while status 2 installs it only when
        /// no license file for this hardware ID exists yet. Any other status logs the provider
        /// message. Exceptions from the HTTP call propagate to the caller.
        /// </summary>
        public static bool UpdateLicenseFromProviderAPI()
        {
            string hardwareId = GetHardwareId();

            #region use license API

            LicenseAPIClient licenseService = new LicenseAPIClient("<API_TOKEN>", System.Configuration.ConfigurationManager.AppSettings["LicenseUrl"]);
            LicenseAPIClient.LicenseInformation result = licenseService.Get(hardwareId);

            // A relative file name, so it resolves against the process's current working
            // directory.
            var licenseFile = hardwareId + ".reg";
            //Service activate
            if (result.Status == 1 || (result.Status == 2 && !System.IO.File.Exists(licenseFile)) || result.Status == 3)
            {
                // Overwrites any earlier file; it must be written before LoadLicense reads the
                // same path.
                System.IO.File.WriteAllBytes(hardwareId + ".reg", result.GetLicenseData());

                License_v4.Default.LoadLicense(hardwareId + ".reg");

                LoggerManager.Trace("Lisense updated successfully");

                return true;
            }
            //Service have no alow to reactivate or activate
            else if (result.Status == 2)
            {
                return false;
            }
            else
            {
                LoggerManager.Warning(result.ProviderMessage);
                return false;
            }

            #endregion
        }

        public static string GetHardwareId()
        {
            // This ID is both the provider lookup key and the value CheckLicense compares with the
            // license's own hardware ID.
            return License_v4.Default.GetHardwareId(true, true, true, false);
        }

        /// <summary>
        /// Logs and swallows any exception, so one failing sync step does not stop the steps after
        /// it.
        /// </summary>
        private static void StaticTryExecute(Action action, string methodName)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// Returns true when the provider supplied a new license, skipping the local checks.
        /// Returns false when the already-loaded license passes every check. Throws when the
        /// license is missing, the hardware ID differs or the FM number differs.
        /// </summary>
        public static bool CheckLicense()
        {
            var licenseFmNumber = string.Empty;

            if (AppSettings.FMVersion == 4)
            {
                #region Update Fiscal Drive

                // Any failure here, whether network, non-success status or missing FactoryID, is
                // only logged, and the check continues with the fiscal drive read below.
                try
                {
                    string apiEndpoint = "http://localhost:13406/smartcardreaders";
                    
                    using (HttpClient client = new HttpClient())
                    {
                        var content = new StringContent("", Encoding.UTF8, "application/json");

                        // Blocks the calling thread until the reader service answers.
                        var response = client.PostAsync(apiEndpoint, content).Result;
                        
                        response.EnsureSuccessStatusCode();

                        var fiscalReaders = JsonConvert.DeserializeObject<List<FiscalDriveInfo>>(response.Content.ReadAsStringAsync().Result);

                        var firstReader = fiscalReaders?.FirstOrDefault();

                        // Only the first reader reported is considered; an empty FactoryID throws,
                        // and the catch below handles it.
                        if (!string.IsNullOrEmpty(firstReader?.FactoryID))
                        {
                            AppSettings.SaveFiscalModulNumber(fiscalReaders?.FirstOrDefault()?.FactoryID);

                            // Started without awaiting, so CheckLicense continues at once. The
                            // steps run in order, each passed 10, and each is guarded separately.
                            Task.Run(() =>
                            {
                                OFDServiceSimCard4 oFDService2 = new OFDServiceSimCard4("http://localhost:13406/");
                                
                                StaticTryExecute(() => {
                                    oFDService2.SyncFiscalDriveState();
                                }
                                    , "oFDService2 SyncFiscalDriveState");
                                
                                StaticTryExecute(() => {
                                    oFDService2.SyncFullReceipts(10);
                                },
                                    "oFDService2 SyncFullReceipts");
                                
                                StaticTryExecute(() => {
                                    oFDService2.SyncReceipts(10);
                                }, 
                                    "oFDService2 SyncReceipts");

                                StaticTryExecute(() => {
                                    oFDService2.SyncZReports(10);
                                }, 
                                    "oFDService2 SyncZReports");

            });
                        }
                        else
                        {
                            throw new Exception(Resources.UnableToCheckTheLicense + Environment.NewLine +  Resources.FM_not_exists);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerManager.Error(ex);
                }

                #endregion Update Fiscal Drive

                #region Fiscal drive check

                OFDServiceSimCard4 oFDService = new OFDServiceSimCard4("http://localhost:13406/");

                // Not inside a try block, so a failure reading the Z-report propagates out of
                // CheckLicense.
                licenseFmNumber = oFDService.GetZReportInfo(0, null)
                    .TerminalID.ToLower();

                #endregion Fiscal drive check
            }
            else
            {
                // Non-version-4 modules take the terminal ID from the current shift via the shift
                // service.
                licenseFmNumber = ShiftManagerFactory.Create("http://localhost:8088").GetCurrentShiftInfo().Result?.TerminalID
                .ToLower();

            }

            string currentHardwareId = GetHardwareId();
            #region Set default licence

            // The session value is set only for a non-empty ID, but the settings value below is
            // always saved.
            if (!string.IsNullOrEmpty(currentHardwareId))
            {
                SessionManager.HardwareID = currentHardwareId;
            }

            AppSettings.SaveHardwareId(currentHardwareId);

            AppSettings.SaveFMnumber(licenseFmNumber);

            #endregion Set default licence

            #region Check license

            bool result;

            try
            {
                // The splash screen covers the provider call and is closed on both the success and
                // exception paths.
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm((Form)null, typeof(LoadingForm), true, true, false);

                result = UpdateLicenseFromProviderAPI();

                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);

                // A refreshed license is trusted immediately; the session license fields and the
                // local checks below are skipped.
                if (result)
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Provider errors are logged rather than rethrown, so the locally loaded license
                // still gets checked.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(false);
                LoggerManager.Warning(Resources.ProviderIsntAvailableForTheValidationOfTheLicense);
                LoggerManager.Fatal(ex.ToString());
            }

            #endregion Check license

            // Missing keys become empty strings, so a license without FiscalModulNumber fails the
            // FM comparison below.
            SessionManager.LicenseFmNumber = GetLicenseInformation("FiscalModulNumber");
            SessionManager.AppSerialNumber = GetLicenseInformation("AppSerialNumber");

            if (!IsLicensed)
            {
                throw new Exception(Resources.LicenseatLicenseManagerError);
            }

            // Both comparisons lowercase each side, making them case-insensitive.
            if (currentHardwareId.ToLower() != License_v4.Default.License_HardwareID.ToLower())
            {
                throw new Exception(Resources.ProbablyYouDonTHaveAccessToTheServer);
            }
            if (SessionManager.LicenseFmNumber.ToLower() != licenseFmNumber.ToLower())
            {
                throw new Exception(Resources.InTheLicenseTheFMNumberDoesNotMatchTheOneYouHaveAvailableInTheFM);
            }

            // Whole days between expiry and today: expiry three days ahead gives Days = 3 and a
            // plural warning. A past expiry gives a negative value, which also triggers a warning.
            TimeSpan remainingTime = License_v4.Default.ExpirationDate() - DateTime.Today;

            if (remainingTime.Days < 6)
            {
                switch (remainingTime.Days)
                {
                    // Only a single remaining day uses the singular resource.
                    case 1:
                        LoggerManager.Warning(string.Format(Resources.YourLincenseWillBeExpiresAfter, remainingTime.Days, Resources.DayRemained));
                        break;

                    case 5:
                        LoggerManager.Warning(string.Format(Resources.YourLincenseWillBeExpiresAfter, remainingTime.Days, Resources.DaysRemained));
                        break;

                    default:
                        LoggerManager.Warning(string.Format(Resources.YourLincenseWillBeExpiresAfter, remainingTime.Days, Resources.DaysRemained));
                        break;
                }
            }

            // False here means the license passed the local checks without a provider refresh.
            return false;
        }
    }

    /// <summary>
    /// Wraps the provider's license endpoint, sending a bearer token with each lookup.
    /// </summary>
    public class LicenseAPIClient
    {
        #region Internal Property

        private string _token;
        private string _apiAddress;

        #endregion Internal Property

        public LicenseAPIClient(string apiToken, string apiAddress)
        {
            _token = string.Empty;
            _apiAddress = string.Empty;
            _token = apiToken;
            _apiAddress = apiAddress;
        }

        public LicenseInformation Get(string hardwareId)
        {
            LicenseInformation licenseInformation = new LicenseInformation();

            // The request URL is the configured address followed by "/Licence/?hardwareId=" and
            // the ID.
            var request = (HttpWebRequest)WebRequest.Create(_apiAddress + "/Licence/?hardwareId=" + hardwareId);

            request.Headers.Add("Authorization", "Bearer " + _token);
            request.Method = "GET";
            // 10000 ms, a ten-second limit on the lookup.
            request.Timeout = 10000;

            // HttpWebRequest throws WebException for error status codes, so the default branch
            // below is reached only for other non-error responses.
            var response = (HttpWebResponse)request.GetResponse();

            using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // JavaScriptSerializer fills properties whose names match the JSON keys.
                        licenseInformation = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<LicenseInformation>(reader.ReadToEnd());
                        break;

                    default:
                        throw new Exception(reader.ReadToEnd());
                }
            }

            return licenseInformation;
        }

        /// <summary>
        /// Status drives UpdateLicenseFromProviderAPI: 1 and 3 install, 2 installs only on first
        /// activation, and anything else reports ProviderMessage.
        /// </summary>
        [Serializable]
        public class LicenseInformation
        {
            public string HardwareId { get; set; }

            public DateTime ExpirationDate { get; set; }

            public string ProviderMessage { get; set; }

            public string LicenseData { get; set; }

            public int Status { get; set; }

            /// <summary>
            /// Converting the Base64String to bytes
            /// </summary>
            public byte[] GetLicenseData()
            {
                // Double quotes are stripped so a JSON-quoted value still decodes; a null value
                // yields a one-byte array, and malformed Base64 throws FormatException.
                if (LicenseData != null)
                    return Convert.FromBase64String(LicenseData.Replace("\"", string.Empty));
                else
                    return new byte[1];
            }
        }
    }
}
