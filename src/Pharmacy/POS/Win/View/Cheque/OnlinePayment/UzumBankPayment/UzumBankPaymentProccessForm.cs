/*
 * Shows a full-window image and collects typed characters into otp_date until Enter is pressed. It
 * then closes with DialogResult.OK so the caller can read the collected text. The file also
 * declares a property bag of merchant settings.
 */
namespace Pharmacy.POS.Win.View.Cheque.OnlinePayment.UzumBankPayment
{
    public class UzumBankPaymentProccessForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        public string otp_date { get; set; }

        public UzumBankPaymentProccessForm()
        {
            InitializeComponent();
        }

        private void ClickPassPaymentDetailView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void ClickPassPaymentProccessForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Every key other than Enter is appended, including control characters such as
            // backspace. Since otp_date starts null and a null string concatenates as empty,
            // typing 4, 2, Enter leaves "42".
            if (e.KeyChar != '\r')
            {
                otp_date += e.KeyChar.ToString();
            }

            if (e.KeyChar == '\r')
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        protected override void OnShown(System.EventArgs e)
        {
            // Activate brings the form to the foreground so key presses reach it at once.
            Activate();
            base.OnShown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UzumBankPaymentProccessForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(618, 449);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // UzumBankPaymentProccessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 449);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "UzumBankPaymentProccessForm";
            this.Text = "Uzum Bank To\'lov";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClickPassPaymentDetailView_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ClickPassPaymentProccessForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox1;
    }

    internal class UzumBankSettings
    {
        public bool IsActive { get; set; }

        public string MerchandId { get; set; }

        public string MerchantServiceUserId { get; set; }

        public long MerchanrServiceId { get; set; }

        public string MerchantSecretKey { get; set; }

        public string PINFL { get; set; }

        public string TIN { get; set; }
    }
}
