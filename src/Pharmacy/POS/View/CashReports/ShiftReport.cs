/*
 * Loads fiscal shift records for the grid, filtered by a date range and the licensed fiscal module
 * number. The constructor sets a default range and an empty list, and LoadItems then replaces the
 * list's contents with rows from a stored procedure. Because the list object itself never changes,
 * listeners learn of new rows only from the "Items" change notice. ShiftReport is a separate row
 * type whose Display names supply the captions for shift-report fields.
 */
using Dapper;
using DevExpress.Data.Extensions;
using Pharmacy.POS.Win.Manager.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;

namespace Pharmacy.POS.View.CashReports
{
    public class ShiftReportViewModel : Win.View.BaseViewModel
    {
        public DateTime DateFrom { get; set; }

        public DateTime DateTill { get; set; }
        public ShiftReportViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            // The default range covers the last 30 days, ending today.
            DateFrom = DateTime.Today.Date.AddDays(-30);
            DateTill = DateTime.Today;
            Items = new List<DocumentShiftOFD>();
        }

        internal void LoadItems()
        {
            // Dapper opens the closed connection for the query and closes it again, so no explicit
            // Open is needed here.
            using (SqlConnection context = GetConnection())
            {
                Items?.Clear();
                // DateMax is the day after DateTill's date, so the last day is included in full. A
                // DateTill at any hour becomes midnight of the following day, while DateMin drops
                // its time part.
                Items.AddRange(context.Query<DocumentShiftOFD>("sp_ManagerDocumentShiftOFDSelect @DateMin, @DateMax, @FNNumber",
                    new { DateMin = DateFrom.Date, DateMax = DateTill.Date.AddDays(1), FNNumber = Win.SessionManager.LicenseFmNumber })?.ToList());
                // The list instance stays the same, so this notice is what makes bound views
                // reread it.
                RaisePropertyChanged("Items");
            }
        }

        public List<DocumentShiftOFD> Items { get; set; }

    }

    /// <summary>
    /// Each Display name becomes the caption for its field. Amounts and counts are nullable, so a
    /// shift may have no value for them.
    /// </summary>
    public class ShiftReport
    {
        [Display(Name = "О-ККМ")]
        public string KKM { get; set; }

        [Display(Name = "Тип отчета")]
        public string ReportType { get; set; }

        [Display(Name = "ID терминала")]
        public string TerminalID { get; set; }

        [Display(Name = "Номер смены")]
        public string DocumentNumber { get; set; }

        [Display(Name = "Время открытия")]
        public DateTime BeginTime { get; set; }

        [Display(Name = "Время закрытия/печати")]
        public DateTime EndTime { get; set; }

        [Display(Name = "Первый чек")]
        public string FirstCheckNumber { get; set; }

        [Display(Name = "Последный чек")]
        public string LastCheckNumber { get; set; }

        [Display(Name = "НДС возврат")]
        public decimal? TotalReturnWithVAT { get; set; }

        [Display(Name = "Возврат по карте")]
        public decimal? ReturnCashless { get; set; }

        [Display(Name = "Возврат за наличные")]
        public decimal? ReturnCash { get; set; }

        [Display(Name = "Всего чеков возврата")]
        public int? ReturnCheckCount { get; set; }

        [Display(Name = "НДС продаж")]
        public decimal? TotalSalesWithVAT { get; set; }

        [Display(Name = "Продаж по карте")]
        public decimal? SalesCashlessPayments { get; set; }

        [Display(Name = "Продаж за наличные")]
        public decimal? SalesCashPayments { get; set; }

        [Display(Name = "Всего чеков продажи")]
        public int? SalesCheckCount { get; set; }

        [Display(Name = "Версия апплета ФН")]
        public string AppletVersion { get; set; }

    }
}
