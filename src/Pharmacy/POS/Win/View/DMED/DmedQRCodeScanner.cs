using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.DMED
{
    /// <summary>
    /// Takes the e-prescription's QR code from the scanner ("ЭР-patient-safe code", typed in and
    /// ended by Enter) and gives the patient and the safe code it names.
    /// </summary>
    public class DmedQRCodeScanner : BaseForm
    {
        private string qrCode;
        private LabelControl promptLabel;

        public DmedQRCodeScanner()
        {
            InitializeComponent();
        }

        public PrescriptionInfo PrescriptionInfo { get; private set; }

        /// <summary>
        /// Every character but Enter is appended; Enter reads the code. A code that can't be read
        /// is shown and the scan starts again.
        /// </summary>
        private void DmedQRCodeScanner_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                qrCode += e.KeyChar.ToString();
                return;
            }

            try
            {
                PrescriptionInfo = QRCodeParser.Parse(qrCode);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                qrCode = null;
                XtraMessageBox.Show(ex.Message, "DMED", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // Brings the window to the front so the scanned code lands here.
            Activate();
            base.OnShown(e);
        }

        private void InitializeComponent()
        {
            promptLabel = new LabelControl
            {
                Text = "Отсканируйте QR-код рецепта",
                Dock = DockStyle.Fill,
                AutoSizeMode = LabelAutoSizeMode.None
            };
            promptLabel.Appearance.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            promptLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SuspendLayout();
            ClientSize = new Size(480, 160);
            Controls.Add(promptLabel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Рецепт DMED";
            KeyPress += DmedQRCodeScanner_KeyPress;
            ResumeLayout(false);
        }
    }
}
