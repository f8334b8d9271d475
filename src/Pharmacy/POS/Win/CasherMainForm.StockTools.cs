/*
 * Partial cashier main form code that styles cells of the stock-rest grid and handles several
 * toolbar buttons. The grid style handler colors cells from the ProductBatchRestModel behind each
 * row. Most button handlers open a modal dialog and log any exception instead of letting it escape
 * the click. The rest reload and the referent-price check are delegated to ReloadRest and the view
 * model. Dispose releases designer components before the base form.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ExcelDataReader;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.ProductBatchRest;
using Pharmacy.POS.Win.View.ProductLabel;
using System.Collections.Concurrent;
using System.ServiceModel.Discovery;
using System.ServiceModel;


using NLog;
using System.Data.SqlClient;
using System.Printing;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using Pharmacy.POS.Win.View.DMED;

namespace Pharmacy.POS.Win
{
    public partial class CasherMainForm : Pharmacy.POS.Win.View.BaseForm
    {


        [MethodImpl(MethodImplOptions.NoInlining)]
        void restGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;

            // Negative handles belong to non-data rows such as group rows, which have no model to
            // read, so they keep default styling.
            if (e.RowHandle < 0)
            {
                return;
            }
            // The as-cast gives null for rows bound to another type, and the check below leaves
            // those unstyled.
            var restModel = view.GetRow(e.RowHandle) as ProductBatchRestModel;

            if (restModel == null)
            {
                return;
            }

                // The two rules are independent and each colors only its own column, so one row
                // can have both highlighted.
                if (e.Column.FieldName == "Score" && restModel.Score > 0)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Violet;
                    e.Appearance.ForeColor = System.Drawing.Color.Black;

                }

                // Flags a selling price above the retail ceiling: RetailSalePrice 100 and
                // PriceSales 120 gives red. A RetailSalePrice of 0 never flags, because zero is
                // treated as no ceiling.
                if (e.Column.FieldName == "RetailSalePrice" && restModel.RetailSalePrice > 0 && restModel.PriceSales > restModel.RetailSalePrice)
                {
                    e.Appearance.BackColor = System.Drawing.Color.Red;
                    e.Appearance.ForeColor = System.Drawing.Color.White;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void shoAllRestBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReloadRest();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void referentPriceProbllemBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            viewModel.ShowProblemWhitReferentPrice();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void productMarkingBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Failures while building or showing the dialog are logged and swallowed, so a broken
            // dialog leaves the main form running.
            try
            {
                var productLabelHistoryForm = new ProductLabelHistoryForm();
                productLabelHistoryForm.ShowDialog();
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var dMEDSettingsForm = new DMEDSettingsForm();
                dMEDSettingsForm.ShowDialog();
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void searchByFilialBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var drugSerachForm = new View.DrugSearch.DrugSerachForm();
                drugSerachForm.ShowDialog();
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void TryExecute(Action action, string methodName)
        {
            // Runs the action and logs any exception without rethrowing, so callers continue as if
            // it had succeeded.
            try
            {
                action();
            }
            catch (Exception exc)
            {
                LoggerManager.Error(exc);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container, so it is only disposed
            // when present and when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always called, so the base form releases its own resources even on the finalizer
            // path.
            base.Dispose(disposing);
        }
    }
}
