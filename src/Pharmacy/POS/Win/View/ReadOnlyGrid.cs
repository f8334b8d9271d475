using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// The read-only grid of the list and report forms: bound to its binding source (the row type
    /// until rows are loaded), not editable, no group panel, the columns given.
    /// </summary>
    public static class ReadOnlyGrid
    {
        public const AnchorStyles AllSides = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

        public static void Setup(GridControl grid, GridView view, BindingSource source, Type rowType, AnchorStyles anchor, Point location, Size size, params GridColumn[] columns)
        {
            source.DataSource = rowType;
            grid.Anchor = anchor;
            grid.DataSource = source;
            grid.Location = location;
            grid.MainView = view;
            grid.Size = size;
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            view.Columns.AddRange(columns);
        }

        public static GridColumn Column(string fieldName, string caption, int visibleIndex, int width) =>
            new GridColumn { FieldName = fieldName, Caption = caption, Name = "col" + fieldName, VisibleIndex = visibleIndex, Width = width };

        /// <summary>Shows the values of the columns named in the format given.</summary>
        public static void Format(GridView view, FormatType formatType, string formatString, params string[] fieldNames)
        {
            foreach (string fieldName in fieldNames)
            {
                view.Columns[fieldName].DisplayFormat.FormatType = formatType;
                view.Columns[fieldName].DisplayFormat.FormatString = formatString;
            }
        }

        /// <summary>Shows the rows loaded: the binding source takes the list and the grid rereads it.</summary>
        public static void ShowRows(BindingSource source, object rows)
        {
            source.DataSource = rows;
            source.ResetBindings(false);
        }
    }
}
