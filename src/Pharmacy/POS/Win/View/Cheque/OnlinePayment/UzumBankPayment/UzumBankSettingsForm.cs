using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment
{
    /// <summary>
    /// Edits the Uzum Bank settings that UzumBankPaymentForm reads; opens with the saved ones, if any.
    /// </summary>
    public class UzumBankSettingsForm : BaseForm
    {
        private UzumBankSettingsViewModel viewModel;
        private IContainer components;
        private BindingSource settingsBindingSource;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private CheckEdit isActiveCheckEdit;
        private TextEdit merchantIdTextEdit;
        private TextEdit serviceUserIdTextEdit;
        private TextEdit serviceIdTextEdit;
        private TextEdit secretKeyTextEdit;
        private TextEdit pinflTextEdit;
        private TextEdit tinTextEdit;
        private SimpleButton saveSimpleButton;
        private SimpleButton cancelSimpleButton;

        public UzumBankSettingsForm()
        {
            InitializeComponent();
            viewModel = new UzumBankSettingsViewModel(this);
            // The first time there is no file yet, and the form starts empty.
            try
            {
                viewModel.LoadSettings();
            }
            catch (Exception ex)
            {
                LoggerManager.Info(ex.Message);
            }
            settingsBindingSource.DataSource = viewModel.Settings;
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                settingsBindingSource.EndEdit();
                viewModel.SaveSettings();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LoggerManager.Warning(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.settingsBindingSource = new BindingSource(this.components);
            this.layoutControl1 = new LayoutControl();
            this.Root = new LayoutControlGroup();
            this.isActiveCheckEdit = new CheckEdit();
            this.merchantIdTextEdit = new TextEdit();
            this.serviceUserIdTextEdit = new TextEdit();
            this.serviceIdTextEdit = new TextEdit();
            this.secretKeyTextEdit = new TextEdit();
            this.pinflTextEdit = new TextEdit();
            this.tinTextEdit = new TextEdit();
            this.saveSimpleButton = new SimpleButton();
            this.cancelSimpleButton = new SimpleButton();
            this.layoutControl1.BeginInit();
            this.SuspendLayout();
            this.isActiveCheckEdit.Text = "Активен";
            this.isActiveCheckEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "IsActive", true, DataSourceUpdateMode.OnPropertyChanged));
            this.merchantIdTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "MerchandId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.serviceUserIdTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "MerchantServiceUserId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.serviceIdTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "MerchanrServiceId", true, DataSourceUpdateMode.OnPropertyChanged));
            this.secretKeyTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "MerchantSecretKey", true, DataSourceUpdateMode.OnPropertyChanged));
            this.secretKeyTextEdit.Properties.PasswordChar = '*';
            this.pinflTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "PINFL", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tinTextEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "TIN", true, DataSourceUpdateMode.OnPropertyChanged));
            this.saveSimpleButton.Text = "Сохранить";
            this.saveSimpleButton.Click += new EventHandler(this.saveSimpleButton_Click);
            this.cancelSimpleButton.Text = "Отмена";
            this.cancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.Root.GroupBordersVisible = false;
            this.Root.TextVisible = false;
            this.Root.AddItem("", this.isActiveCheckEdit).Location = new Point(0, 0);
            this.Root.AddItem("ID мерчанта:", this.merchantIdTextEdit).Location = new Point(0, 30);
            this.Root.AddItem("ID пользователя:", this.serviceUserIdTextEdit).Location = new Point(0, 60);
            this.Root.AddItem("ID сервиса:", this.serviceIdTextEdit).Location = new Point(0, 90);
            this.Root.AddItem("Ключ:", this.secretKeyTextEdit).Location = new Point(0, 120);
            this.Root.AddItem("ПИНФЛ:", this.pinflTextEdit).Location = new Point(0, 150);
            this.Root.AddItem("ИНН:", this.tinTextEdit).Location = new Point(0, 180);
            this.Root.AddItem("", this.saveSimpleButton).Location = new Point(160, 210);
            this.Root.AddItem("", this.cancelSimpleButton).Location = new Point(280, 210);
            foreach (LayoutControlItem item in this.Root.Items)
            {
                item.Size = new Size(item.Location.X == 0 ? 400 : 120, 30);
                item.TextSize = new Size(item.Location.X == 0 ? 110 : 0, 20);
            }
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.Root;
            this.AcceptButton = this.saveSimpleButton;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new Size(410, 250);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Настройки Uzum Bank";
            this.layoutControl1.EndInit();
            this.ResumeLayout(false);
        }
    }
}
