namespace Pharmacy.POS.Win.Enums
{
    public static class PortConstants
    {
        /// <summary>
        /// Where the fiscal drive is reached: the fiscal module's local service, the base address
        /// that OFDShiftManager4 hands to OFDServiceSimCard4 (the same as OFDManager4's).
        /// </summary>
        public const string DEVICE_SERIAL_PORT = "http://localhost:8088";
    }
}
