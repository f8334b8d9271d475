using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View;

namespace Pharmacy.POS.View.CashReports
{
    /// <summary>
    /// Receipts the fiscal module has not yet sent to the tax office, as the cheques that carry them,
    /// and their resend.
    /// </summary>
    public class UnsentCheckReportView : BaseForm
    {
        private UnsentCheckReportViewModel viewModel;
        private SimpleButton resendSimpleButton;
        private GridControl checksGridControl;
        private GridView checksGridView;
        private BindingSource checksBindingSource;

        public UnsentCheckReportView()
        {
            InitializeComponent();
        }

        private void ShowItems()
        {
            // viewModel stays null if its construction failed, and then the grid shows nothing.
            checksBindingSource.DataSource = viewModel?.Items;
            checksBindingSource.ResetBindings(false);
        }

        private void UnsentCheckReportView_Shown(object sender, EventArgs e)
        {
            // The view model reads the fiscal module and the database as it is made.
            LoadData(() => viewModel = new UnsentCheckReportViewModel(this));
            ShowItems();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void resendSimpleButton_Click(object sender, EventArgs e)
        {
            LoadData(() =>
            {
                // Version 4 of the fiscal module has its own sender. Any other value uses
                // OFDManager.
                if (AppSettings.FMVersion == 4)
                    OFDManager4.ResendUnsentChecksToOFD();
                else
                    OFDManager.ResendUnsentChecksToOFD();
                // The list is re-read after the resend, so it shows what is still unsent.
                viewModel?.LoadItems();
            });
            // The grid is rebound after the load, because the items were replaced inside it.
            ShowItems();
        }

        private void InitializeComponent()
        {
            resendSimpleButton = new SimpleButton();
            checksGridControl = new GridControl();
            checksGridView = new GridView();
            checksBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)checksGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checksGridView).BeginInit();
            SuspendLayout();
            resendSimpleButton.Location = new System.Drawing.Point(12, 10);
            resendSimpleButton.Size = new System.Drawing.Size(160, 26);
            resendSimpleButton.Text = "Отправить в ОФД";
            resendSimpleButton.Click += resendSimpleButton_Click;
            ReadOnlyGrid.Setup(checksGridControl, checksGridView, checksBindingSource, typeof(DocumentCheckOFD), ReadOnlyGrid.AllSides, new System.Drawing.Point(12, 46), new System.Drawing.Size(860, 300),
                ReadOnlyGrid.Column("TerminalID", "ID терминала", 0, 120),
                ReadOnlyGrid.Column("ReceiptSeq", "Номер чека", 1, 80),
                ReadOnlyGrid.Column("DateTime", "Дата транзакции", 2, 130),
                ReadOnlyGrid.Column("FiscalSign", "Фискальный знак", 3, 120),
                ReadOnlyGrid.Column("OFDCheckSum", "Cумма", 4, 100),
                ReadOnlyGrid.Column("QRCodeURL", "URL QR-кода", 5, 300));
            ClientSize = new System.Drawing.Size(884, 358);
            Controls.Add(resendSimpleButton);
            Controls.Add(checksGridControl);
            Shown += UnsentCheckReportView_Shown;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Чеки, не отправленные в ОФД";
            ((System.ComponentModel.ISupportInitialize)checksGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)checksGridControl).EndInit();
            ResumeLayout(false);
        }
    }
}
