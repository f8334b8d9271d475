/*
 * Builds the Click Pass settings dialog on the shared settings form. It adds four text edits bound
 * by property name, with the key masked, then hands the view model's load, current settings and
 * save to the base form.
 */
using DevExpress.XtraEditors;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.ClickPassPayment
{
    /// <summary>
    /// Edits the Click Pass settings that ClickPassChequePaymentForm reads; opens with the saved ones, if any.
    /// </summary>
    public class ClickPassSettingsForm : OnlinePaymentSettingsForm
    {
        private ClickPassSettingsViewModel viewModel;
        private TextEdit merchantIdTextEdit = new TextEdit();
        private TextEdit secretKeyTextEdit = new TextEdit();
        private TextEdit merchantUserIdTextEdit = new TextEdit();
        private TextEdit serviceIdTextEdit = new TextEdit();

        public ClickPassSettingsForm()
        {
            InitializeComponent("Настройки Click Pass",
                ("ID мерчанта:", merchantIdTextEdit, "merchant_id"),
                ("Ключ:", secretKeyTextEdit, "secret_key"),
                ("ID пользователя:", merchantUserIdTextEdit, "merchant_user_id"),
                ("ID сервиса:", serviceIdTextEdit, "service_id"));
            secretKeyTextEdit.Properties.PasswordChar = '*';
            viewModel = new ClickPassSettingsViewModel(this);
            // A lambda is passed rather than the settings object, because loading replaces
            // viewModel.Settings with the deserialized one; the base form binds only after
            // loading.
            LoadSettings(viewModel.LoadSettings, () => viewModel.Settings, viewModel.SaveSettings);
        }
    }
}
