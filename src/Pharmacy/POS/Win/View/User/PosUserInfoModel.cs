using System;

namespace Pharmacy.POS.Win.View.User
{
    /// <summary>
    /// A row of PosUserInfo: this computer's printer and login block, with the server's time.
    /// </summary>
    internal class PosUserInfoModel
    {
        public Guid ID { get; set; }
        public string HardwareId { get; set; }
        public string PrinterName { get; set; }
        public bool IsBlocked { get; set; }
        public DateTime BlockedTime { get; set; }
        public DateTime ServerDateTime { get; set; }
    }
}
