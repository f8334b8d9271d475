/*
 * Lists the view model's items flagged QuickProduct in a read-only grid and lets the keyboard
 * drive it. When the form is shown the list is built and the grid takes focus. Add or Enter passes
 * the focused row to PubSub.AddItemToChequeEvent and rebuilds the list, Escape hides the form, and
 * rows are tinted by how near their expiration date is.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.View.ProductBatchRest;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Pharmacy.POS.Win.View.QuickProduct
{
    public partial class QuickProductDetailView : BaseForm
    {
        private MainFormViewModel viewModel;

        public QuickProductDetailView(MainFormViewModel viewModel)
        {
            this.InitializeComponent();
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Attached to the grid view's KeyDown; any exception is logged as a warning and swallowed,
        /// so the form stays open.
        /// </summary>
        private void restGridControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Return)
                {
                    PubSub.AddItemToChequeEvent(this.restGridView.GetFocusedRow() as ProductBatchRestModel);
              
                    // The list is rebuilt after the event so the grid matches viewModel.Items as
                    // it then stands.
                    this.LoadData();
                }
                if (e.KeyCode == Keys.Escape)
                {
                    // Hide, not Close, keeps this form instance alive.
                    this.Hide();
                }
            }
            catch (Exception exc)
            {
                LoggerManager.Warning(exc);
            }
        }

        private void LoadData()
        {
            // ToList takes a snapshot, so later changes to viewModel.Items show only after another
            // LoadData.
            this.productBatchRestModelBindingSource.DataSource = viewModel.Items.Where(w => w.QuickProduct).ToList();
        }

        private void QuickProductDetailView_Shown(object sender, EventArgs e)
        {
            this.LoadData();
            this.restGridControl.Select();
            this.restGridView.Focus();
        }

        private void restGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void restGridView_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void restGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are not data rows, so they keep the default look.
            if (e.RowHandle < 0)
            {
                return;
            }
            var row = (ProductBatchRestModel)restGridView.GetRow(e.RowHandle);
            if (row == null)
            {
                return;
            }
            DateTime? exp = row.ExpirationDate;
            DateTime today = DateTime.Today;

            // The first matching band wins and rows with no date stay plain. With today on 10
            // June, 1 July falls before 10 July and turns pink, while 20 August falls before 10
            // September and turns orange.
            if (exp.HasValue && exp.Value <= today)
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#60A678");
                e.Appearance.ForeColor = Color.White;
                return;
            }
            if (exp.HasValue && exp.Value < today.AddMonths(1))
            {
                e.Appearance.BackColor = Color.Pink;
                return;
            }
            if (exp.HasValue && exp.Value < today.AddMonths(3))
            {
                e.Appearance.BackColor = Color.Orange;
                return;
            }
            if (exp.HasValue && exp.Value < today.AddMonths(6))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#267403");
                return;
            }
            if (exp.HasValue && exp.Value < today.AddMonths(8))
            {
                e.Appearance.BackColor = ColorTranslator.FromHtml("#16BCFB");
                return;
            }
        }
    }
}
