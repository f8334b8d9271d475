/*
 * Builds the Payme Go settings dialog on the shared settings form. Its four text edits are bound
 * by name to the PaymeGoSettings properties, with the key masked, and the view model's load,
 * current settings and save are handed over.
 */
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGoPayment;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.PaymeGOPayment
{
    /// <summary>
    /// Edits the Payme Go settings that PaymeGoPaymentForm reads; opens with the saved ones, if any.
    /// </summary>
    public class PaymeGoSettingsForm : OnlinePaymentSettingsForm
    {
        private PaymeSettingsViewModel viewModel;
        private TextEdit merchantIdTextEdit = new TextEdit();
        private TextEdit secretKeyTextEdit = new TextEdit();
        private TextEdit pinflTextEdit = new TextEdit();
        private TextEdit tinTextEdit = new TextEdit();

        public PaymeGoSettingsForm()
        {
            // The third item of each triple must match a PaymeGoSettings property name, since it
            // is the binding's data member.
            InitializeComponent("Настройки Payme Go",
                ("ID мерчанта:", merchantIdTextEdit, "merchant_id"),
                ("Ключ:", secretKeyTextEdit, "secret_key"),
                ("ПИНФЛ:", pinflTextEdit, "PINFL"),
                ("ИНН:", tinTextEdit, "TIN"));
            secretKeyTextEdit.Properties.PasswordChar = '*';
            viewModel = new PaymeSettingsViewModel(this);
            // A lambda is passed because LoadSettings on the view model replaces Settings with the
            // deserialized object.
            LoadSettings(viewModel.LoadSettings, () => viewModel.Settings, viewModel.SaveSettings);
        }
    }
}
