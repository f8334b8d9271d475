using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.View;
using RawInput_dll;

namespace Pharmacy.POS.View.BarcodeReader
{
    /// <summary>
    /// Scanner setup ("Режим штрих-кода"): the cashier scans any barcode, and the device its keys
    /// came from (RawInput) is kept as the scanner in AppSettings.BarcodeDeviceName. The main window
    /// then treats that device's input as scans. Esc closes without a change.
    /// </summary>
    public class BarcodeDefinderDetailView : BaseForm
    {
        private RawInput rawInput;
        private string deviceName;
        private string barcode;
        private LabelControl hintLabelControl;
        private LabelControl deviceLabelControl;

        public BarcodeDefinderDetailView()
        {
            InitializeComponent();
            deviceLabelControl.Text = "Текущий сканер: " + AppSettings.BarcodeDeviceName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnShown(EventArgs e)
        {
            // The RawInput listener is created on show, once the window has a handle to give it.
            rawInput = new RawInput(Handle);
            rawInput.KeyPressed += RawInput_KeyPressed;
            Activate();
            base.OnShown(e);
        }

        private void RawInput_KeyPressed(object sender, InputEventArg e)
        {
            // Each key's source overwrites the last one, so the device saved on Enter is the one
            // the latest key came from.
            deviceName = e.KeyPressEvent.Source;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BarcodeDefinderDetailView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key is swallowed, so the scan only builds the text below.
            e.Handled = true;
            if (e.KeyChar != '\r')
            {
                // barcode starts null, and appending to null gives just the character. The text is
                // never cleared, so a second scan adds to the first.
                barcode += e.KeyChar.ToString();
                hintLabelControl.Text = barcode;
                return;
            }
            // Enter ends the scan; an Enter alone, or keys no device was named for, change nothing.
            if (string.IsNullOrEmpty(barcode) || string.IsNullOrEmpty(deviceName))
                return;
            AppSettings.BarcodeDeviceName = deviceName;
            AppSettings.SaveBarcodeSettings();
            deviceLabelControl.Text = "Текущий сканер: " + AppSettings.BarcodeDeviceName;
            DialogResult = DialogResult.OK;
        }

        private void BarcodeDefinderDetailView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // rawInput is null if the form closes before it was shown.
            if (rawInput != null)
                rawInput.KeyPressed -= RawInput_KeyPressed;
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            hintLabelControl = new LabelControl();
            deviceLabelControl = new LabelControl();
            SuspendLayout();
            hintLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 14F);
            hintLabelControl.AutoSize = true;
            hintLabelControl.Location = new System.Drawing.Point(20, 30);
            hintLabelControl.Text = "Отсканируйте любой штрих-код сканером";
            deviceLabelControl.AutoSize = true;
            deviceLabelControl.Location = new System.Drawing.Point(20, 90);
            ClientSize = new System.Drawing.Size(520, 130);
            Controls.Add(hintLabelControl);
            Controls.Add(deviceLabelControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyDown += BarcodeDefinderDetailView_KeyDown;
            KeyPress += BarcodeDefinderDetailView_KeyPress;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Режим штрих-кода";
            ResumeLayout(false);
        }
    }
}
