/*
 * Checks that the Windows default printer is present and attached through a USB port by querying
 * WMI's Win32_Printer list. The default printer's name comes from a shared PrinterSettings
 * instance. The matched printer's port is kept in the static portName. If no USB-connected printer
 * with that name is found, the check throws.
 */
using System;
using System.Linq;
using System.Management;
using System.Printing;

using System.Drawing.Printing;

namespace Pharmacy.POS.Win.Manager
{
    public class PrinterManager
    {

        #region members

        /// <summary>
        /// A newly constructed PrinterSettings reports the system default printer in PrinterName.
        /// </summary>
        static PrinterSettings printerSettings = new PrinterSettings();

        private static string _defaultPrinterName = null;

        #endregion


        #region properties

        /// <summary>
        /// Printer port name for the selected printer
        /// </summary>
        private static string portName { get; set; }

        #endregion
        public static void IsDefaultPrinterAvaiable()
        {
            // The default name is read again on each call, so a default changed since the last
            // check is picked up.
            _defaultPrinterName = printerSettings.PrinterName;

            var scope = new ManagementScope();
            scope.Connect();

            var searcher = new ManagementObjectSearcher(@"SELECT * FROM Win32_Printer");
            var foundPrinter = "Not Found";
            foreach (var currentPrinter in searcher.Get())
            {
                ManagementObject printer = (ManagementObject)currentPrinter;

                // Names are compared case-insensitively.
                if (printer["Name"].ToString().ToLower().Equals(_defaultPrinterName.ToLower()))
                {
                    // portName is stored for any name match, even when the port is not USB.
                    portName = printer["PortName"]?.ToString();

                    // Example: a default printer on port USB001 passes. On LPT1 the sentinel stays
                    // "Not Found" and the method throws.
                    if (portName != null && portName.Contains("USB"))
                    {
                        foundPrinter = printer["DeviceID"].ToString().ToLower();

                        var vid = printer.Properties.Cast<PropertyData>().FirstOrDefault(p => p.Name == "USBVID")?.Value as uint?;
                        var pid = printer.Properties.Cast<PropertyData>().FirstOrDefault(p => p.Name == "USBPID")?.Value as ushort?;
                    }
                }
            }

            // Throwing is the only failure signal. A normal return means a USB default printer was
            // found.
            if (foundPrinter.Equals("Not Found"))
            {
                throw new Exception("Хэвлэг төхөөрөмж олдсонгүй\nЭхлээд хэвлэгч төхөөрөмжийн дайвар суулгана уу.");
            }
        }
    }

}
