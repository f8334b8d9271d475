using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    /// <summary>
    /// Finds the cheques of a period by a policy's number, holder, phone or company; a cheque is
    /// opened in its tab by a double click.
    /// </summary>
    public class ChequeInsurancePolicyListView : BaseForm
    {
        private readonly ChequeInsurancePolicyListViewModel viewModel;
        private DateEdit dateFromDateEdit;
        private DateEdit dateToDateEdit;
        private TextEdit filterTextEdit;
        private SimpleButton searchSimpleButton;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView chequesGridView;
        private BindingSource chequesBindingSource;

        public ChequeInsurancePolicyListView()
        {
            InitializeComponent();
            viewModel = new ChequeInsurancePolicyListViewModel(this);
            dateFromDateEdit.DateTime = viewModel.DateFrom;
            dateToDateEdit.DateTime = viewModel.DateTo;
        }

        private void searchSimpleButton_Click(object sender, EventArgs e)
        {
            viewModel.DateFrom = dateFromDateEdit.DateTime.Date;
            viewModel.DateTo = dateToDateEdit.DateTime.Date;
            viewModel.SetFilter(filterTextEdit.Text);
            LoadData(viewModel.LoadCheques);
            chequesBindingSource.DataSource = viewModel.Cheques.ToList();
        }

        private void chequesGridView_DoubleClick(object sender, EventArgs e)
        {
            var cheque = chequesGridView.GetFocusedRow() as DocumentCheckInsurancePolicy;
            var mainForm = Application.OpenForms.OfType<CasherMainForm>().FirstOrDefault();
            if (cheque == null || mainForm == null)
                return;
            DialogResult = DialogResult.OK;
            mainForm.OpenDocumentCheckInsurancePolicyDetailView(cheque.DocumentCheckGuid);
        }

        private void InitializeComponent()
        {
            dateFromDateEdit = new DateEdit { Location = new Point(12, 12), Size = new Size(130, 24) };
            dateToDateEdit = new DateEdit { Location = new Point(150, 12), Size = new Size(130, 24) };
            filterTextEdit = new TextEdit { Location = new Point(290, 12), Size = new Size(380, 24) };
            searchSimpleButton = new SimpleButton { Text = "Найти", Location = new Point(680, 9), Size = new Size(100, 30) };
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            chequesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            chequesBindingSource = new BindingSource();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chequesGridView).BeginInit();
            SuspendLayout();
            searchSimpleButton.Click += searchSimpleButton_Click;
            gridControl1.DataSource = chequesBindingSource;
            gridControl1.Location = new Point(12, 48);
            gridControl1.Size = new Size(976, 440);
            gridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControl1.MainView = chequesGridView;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { chequesGridView });
            foreach (var column in new[] { ("DocumentNumber", "Номер"), ("DocumentDate", "Дата"), ("CashierName", "Кассир"), ("BusinessPartnerName", "Компания"), ("InsurancePolicyNumber", "Номер страхового полиса"), ("LastName", "Фамилия"), ("FristName", "Имя"), ("PatronymicName", "Отчество"), ("TotalSales", "Итого") })
                chequesGridView.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn { FieldName = column.Item1, Caption = column.Item2, Name = "col" + column.Item1, VisibleIndex = chequesGridView.Columns.Count });
            chequesGridView.GridControl = gridControl1;
            chequesGridView.OptionsBehavior.Editable = false;
            chequesGridView.OptionsBehavior.ReadOnly = true;
            chequesGridView.OptionsView.ShowGroupPanel = false;
            chequesGridView.DoubleClick += chequesGridView_DoubleClick;
            AcceptButton = searchSimpleButton;
            ClientSize = new Size(1000, 500);
            Controls.AddRange(new Control[] { dateFromDateEdit, dateToDateEdit, filterTextEdit, searchSimpleButton, gridControl1 });
            StartPosition = FormStartPosition.CenterParent;
            Text = "Поиск по страховому полису";
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)chequesGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
