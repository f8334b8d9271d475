using DevExpress.XtraEditors;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment
{
    /// <summary>
    /// Edits the Uzum Bank settings that UzumBankPaymentForm reads; opens with the saved ones, if any.
    /// </summary>
    public class UzumBankSettingsForm : OnlinePaymentSettingsForm
    {
        private UzumBankSettingsViewModel viewModel;
        private TextEdit merchantIdTextEdit = new TextEdit();
        private TextEdit serviceUserIdTextEdit = new TextEdit();
        private TextEdit serviceIdTextEdit = new TextEdit();
        private TextEdit secretKeyTextEdit = new TextEdit();
        private TextEdit pinflTextEdit = new TextEdit();
        private TextEdit tinTextEdit = new TextEdit();

        public UzumBankSettingsForm()
        {
            InitializeComponent("Настройки Uzum Bank",
                ("ID мерчанта:", merchantIdTextEdit, "MerchandId"),
                ("ID пользователя:", serviceUserIdTextEdit, "MerchantServiceUserId"),
                ("ID сервиса:", serviceIdTextEdit, "MerchanrServiceId"),
                ("Ключ:", secretKeyTextEdit, "MerchantSecretKey"),
                ("ПИНФЛ:", pinflTextEdit, "PINFL"),
                ("ИНН:", tinTextEdit, "TIN"));
            secretKeyTextEdit.Properties.PasswordChar = '*';
            viewModel = new UzumBankSettingsViewModel(this);
            LoadSettings(viewModel.LoadSettings, () => viewModel.Settings, viewModel.SaveSettings);
        }
    }
}
