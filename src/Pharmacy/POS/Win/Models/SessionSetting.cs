namespace Pharmacy.POS.Win.Models
{
    /// <summary>
    /// Settings of a cash session (SessionManager.SessionSetting): where its fiscal module answers.
    /// </summary>
    public class SessionSetting
    {
        public string OFDDeviceControlIpAddress { get; set; }
    }
}
