/*
 * Fills a LicenseInformaton model with values read from AppLicenseManager and raises a "Model"
 * change notification so bound views refresh. UpdateLicense calls the manager's provider update
 * first and then reloads, so the model shows whatever the manager returns afterwards.
 */
using Pharmacy.POS.Win.Manager;
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.LicenseInformation
{
    public class LicenseInformationViewModel: BaseViewModel
    {
        public LicenseInformationViewModel(System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke = null) :
            base(SynchronizeInvoke)
        {
            // The model is created up front so LoadData can assign its properties without a null
            // check.
            Model = new LicenseInformaton();
        }

        private LicenseInformaton model;
        public LicenseInformaton Model
        {
            get { return model; }
            set { model = value; }
        }

        public void LoadData()
        {

            Model.HardwareId = AppLicenseManager.GetHardwareId();
            Model.ExpirationDate = AppLicenseManager.GetExpirationDate();
            // The string keys select which license value the manager returns, and the
            // "FiscalSerialNumber" value goes into FMSerialNumber.
            Model.AppSerialNumber = AppLicenseManager.GetLicenseInformation("AppSerialNumber");
            Model.FMSerialNumber = AppLicenseManager.GetLicenseInformation("FiscalSerialNumber");

            RaisePropertyChanged("Model");
        }

        public void UpdateLicense()
        {
            AppLicenseManager.UpdateLicenseFromProviderAPI();
            // LoadData must follow the update call, or the model keeps the values read before it.
            LoadData();
            RaisePropertyChanged("Model");
        }
    }
}
