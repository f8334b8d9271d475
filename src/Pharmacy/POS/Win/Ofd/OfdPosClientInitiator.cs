using System.Runtime.CompilerServices;
using OFD.CashApp.Logics.Managers;
using Pharmacy.POS.Win.Enums;
using Pharmacy.POS.Win.Manager;

namespace Pharmacy.POS.Win.Ofd
{
    /// <summary>
    /// The one fiscal module client that the receipt print views ask for the terminal.
    /// </summary>
    public static class OfdPosClientInitiator
    {
        public static OfdPosClient OfdPosClient { get; } = new OfdPosClient(PortConstants.DEVICE_SERIAL_PORT);
    }

    public class OfdPosClient
    {
        private readonly string address;

        public OfdPosClient(string address)
        {
            this.address = address;
        }

        /// <summary>
        /// "VirtualPosNumb:" followed by the terminal id of the fiscal drive, read from the module
        /// of the configured version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTerminalInfo()
        {
            var terminalId = AppSettings.FMVersion == 4
                ? new OFDServiceSimCard4(address).GetFiscalDriveInfo().TerminalID
                : new OFDFiscalMachineManager(address).GetFMStats().Result.TerminalID;
            return "VirtualPosNumb:" + terminalId;
        }
    }
}
