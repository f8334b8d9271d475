/*
 * A read-only dialog filled once from a GrandCash success reply. Its only button is both the
 * accept and the cancel button, so Enter and Escape both close it with OK.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Pharmacy.POS.Win.Models;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.CashBack
{
    /// <summary>
    /// Shows the loyalty customer that GrandCash found by the scanned code: name, phone and
    /// cashback balance.
    /// </summary>
    public class CashBackUserDetailsForm : BaseForm
    {
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        internal TextEdit nameTextEdit;
        internal TextEdit phoneTextEdit;
        internal CalcEdit cashbackCalcEdit;
        private SimpleButton okSimpleButton;

        public CashBackUserDetailsForm(CheckUserCodeSuccesResponceModel result)
        {
            InitializeComponent();
            nameTextEdit.EditValue = result.FirstName + " " + result.LastName;
            phoneTextEdit.EditValue = result.Phone;
            // A null Cashback leaves the editor empty rather than showing 0.
            cashbackCalcEdit.EditValue = result.Cashback;
        }

        /// <summary>
        /// Caption items at X 0 are 400 wide with a 110-pixel caption, and the button at X 280 is
        /// 120 wide with no caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl1 = new LayoutControl();
            this.Root = new LayoutControlGroup();
            this.nameTextEdit = new TextEdit();
            this.phoneTextEdit = new TextEdit();
            this.cashbackCalcEdit = new CalcEdit();
            this.okSimpleButton = new SimpleButton();
            this.layoutControl1.BeginInit();
            this.SuspendLayout();
            this.nameTextEdit.Properties.ReadOnly = true;
            this.phoneTextEdit.Properties.ReadOnly = true;
            this.cashbackCalcEdit.Properties.ReadOnly = true;
            this.cashbackCalcEdit.Properties.DisplayFormat.FormatString = "0.## сум";
            this.cashbackCalcEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.okSimpleButton.Text = "OK";
            this.okSimpleButton.DialogResult = DialogResult.OK;
            this.Root.GroupBordersVisible = false;
            this.Root.TextVisible = false;
            this.Root.AddItem("Покупатель:", this.nameTextEdit).Location = new Point(0, 0);
            this.Root.AddItem("Телефон:", this.phoneTextEdit).Location = new Point(0, 30);
            this.Root.AddItem("Кэшбэк, сум:", this.cashbackCalcEdit).Location = new Point(0, 60);
            this.Root.AddItem("", this.okSimpleButton).Location = new Point(280, 90);
            foreach (LayoutControlItem item in this.Root.Items)
            {
                item.Size = new Size(item.Location.X == 0 ? 400 : 120, 30);
                item.TextSize = new Size(item.Location.X == 0 ? 110 : 0, 20);
            }
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Root = this.Root;
            this.AcceptButton = this.okSimpleButton;
            this.CancelButton = this.okSimpleButton;
            this.ClientSize = new Size(410, 130);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Покупатель программы лояльности";
            this.layoutControl1.EndInit();
            this.ResumeLayout(false);
        }
    }
}
