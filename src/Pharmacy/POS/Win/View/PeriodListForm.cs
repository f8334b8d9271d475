using System;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// Base of the forms that list rows of a period: "Дата с ... по" at the top left, a row of buttons
    /// to its right, read-only grids (ReadOnlyGrid) below.
    /// </summary>
    public class PeriodListForm : BaseForm
    {
        protected readonly LabelControl dateFromLabelControl;
        protected readonly DateEdit dateFromDateEdit;
        protected readonly LabelControl dateTillLabelControl;
        protected readonly DateEdit dateTillDateEdit;

        public PeriodListForm()
        {
            dateFromLabelControl = new LabelControl();
            dateFromDateEdit = new DateEdit();
            dateTillLabelControl = new LabelControl();
            dateTillDateEdit = new DateEdit();
        }

        /// <summary>The first day of the period chosen.</summary>
        protected DateTime DateFrom => dateFromDateEdit.DateTime.Date;

        /// <summary>The last day of the period chosen.</summary>
        protected DateTime DateTill => dateTillDateEdit.DateTime.Date;

        /// <summary>Shows the period the form opens with.</summary>
        protected void SetPeriod(DateTime dateFrom, DateTime dateTill)
        {
            dateFromDateEdit.DateTime = dateFrom;
            dateTillDateEdit.DateTime = dateTill;
        }

        /// <summary>Lays "Дата с ... по" out and adds it to the form ahead of the controls added after it.</summary>
        protected void AddPeriodControls()
        {
            dateFromLabelControl.Location = new Point(12, 16);
            dateFromLabelControl.Text = "Дата с";
            dateFromDateEdit.Location = new Point(60, 12);
            dateFromDateEdit.Size = new Size(120, 22);
            dateTillLabelControl.Location = new Point(192, 16);
            dateTillLabelControl.Text = "по";
            dateTillDateEdit.Location = new Point(220, 12);
            dateTillDateEdit.Size = new Size(120, 22);
            Controls.Add(dateFromLabelControl);
            Controls.Add(dateFromDateEdit);
            Controls.Add(dateTillLabelControl);
            Controls.Add(dateTillDateEdit);
        }

        /// <summary>A button of the row at the top, from the left edge given.</summary>
        protected static void PlaceButton(SimpleButton button, string text, int left, int width, EventHandler click)
        {
            button.Location = new Point(left, 10);
            button.Size = new Size(width, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
