/*
 * Holds four license values as plain strings, each with a Russian DisplayName caption. Internal
 * setters let only this assembly, as in LoadData, fill them.
 */
using System;
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.LicenseInformation
{
    public class LicenseInformaton
    {
        [DisplayName("Cрок действия лицензии")]
        public string ExpirationDate { get; internal set; }
        [DisplayName("Cерийный номер оборудования")]
        public string HardwareId { get; internal set; }
        [DisplayName("Серийный номер фискального модуля")]
        public string FMSerialNumber { get; internal set; }
        [DisplayName("Серийный номер приложения")]
        public string AppSerialNumber { get; internal set; }
    }
}
