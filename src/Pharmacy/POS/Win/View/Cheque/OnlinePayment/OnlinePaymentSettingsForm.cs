/*
 * A shared dialog for one provider's settings. A derived form first calls InitializeComponent with
 * its title and its caption, editor and property-name triples, then LoadSettings with its view
 * model's load, settings getter and save. Save commits the bindings and calls the stored save,
 * closing with OK only if that does not throw.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment
{
    /// <summary>
    /// Edits a payment provider's settings: an "active" check box and the provider's text edits,
    /// one under the other, each bound to its property of the settings object; Save hands them to
    /// the provider's settings view model, whose refusal (e.g. "Настройки не полные") is shown.
    /// </summary>
    public abstract class OnlinePaymentSettingsForm : BaseForm
    {
        /// <summary>
        /// Set by LoadSettings; the Save button calls it, so LoadSettings must run before the
        /// dialog is used.
        /// </summary>
        private Action saveSettings;
        private IContainer components;
        private BindingSource settingsBindingSource;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private CheckEdit isActiveCheckEdit;
        private SimpleButton saveSimpleButton;
        private SimpleButton cancelSimpleButton;

        /// <summary>Opens with the saved settings; the first time there is no file yet, and the form starts empty.</summary>
        protected void LoadSettings(Action loadSettings, Func<object> settings, Action saveSettings)
        {
            this.saveSettings = saveSettings;
            try
            {
                loadSettings();
            }
            catch (Exception ex)
            {
                // A failed load, such as a missing file, is only logged as info; the form then
                // binds whatever settings object the view model holds.
                LoggerManager.Info(ex.Message);
            }
            settingsBindingSource.DataSource = settings();
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Pushes pending editor values into the settings object before it is saved; if
                // saving throws, the message is logged and the form stays open.
                settingsBindingSource.EndEdit();
                saveSettings();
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

        /// <summary>Lays out the check box bound to IsActive, then the text edits in their order, then the buttons.</summary>
        protected void InitializeComponent(string text, params (string caption, TextEdit editor, string property)[] textEdits)
        {
            this.components = new Container();
            this.settingsBindingSource = new BindingSource(this.components);
            this.layoutControl1 = new LayoutControl();
            this.Root = new LayoutControlGroup();
            this.isActiveCheckEdit = new CheckEdit();
            this.saveSimpleButton = new SimpleButton();
            this.cancelSimpleButton = new SimpleButton();
            this.layoutControl1.BeginInit();
            this.SuspendLayout();
            this.isActiveCheckEdit.Text = "Активен";
            this.isActiveCheckEdit.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, "IsActive", true, DataSourceUpdateMode.OnPropertyChanged));
            this.saveSimpleButton.Text = "Сохранить";
            this.saveSimpleButton.Click += new EventHandler(this.saveSimpleButton_Click);
            this.cancelSimpleButton.Text = "Отмена";
            this.cancelSimpleButton.DialogResult = DialogResult.Cancel;
            this.Root.GroupBordersVisible = false;
            this.Root.TextVisible = false;
            this.Root.AddItem("", this.isActiveCheckEdit).Location = new Point(0, 0);
            int y = 30;
            foreach (var (caption, editor, property) in textEdits)
            {
                editor.DataBindings.Add(new Binding("EditValue", this.settingsBindingSource, property, true, DataSourceUpdateMode.OnPropertyChanged));
                this.Root.AddItem(caption, editor).Location = new Point(0, y);
                y += 30;
            }
            this.Root.AddItem("", this.saveSimpleButton).Location = new Point(160, y);
            this.Root.AddItem("", this.cancelSimpleButton).Location = new Point(280, y);
            foreach (LayoutControlItem item in this.Root.Items)
            {
                item.Size = new Size(item.Location.X == 0 ? 400 : 120, 30);
                item.TextSize = new Size(item.Location.X == 0 ? 110 : 0, 20);
            }
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.Root;
            this.AcceptButton = this.saveSimpleButton;
            this.CancelButton = this.cancelSimpleButton;
            this.ClientSize = new Size(410, y + 40);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = text;
            this.layoutControl1.EndInit();
            this.ResumeLayout(false);
        }
    }
}
