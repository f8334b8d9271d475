/*
 * Builds a list of receipts not yet sent to the fiscal data operator. The fiscal module manager
 * that matches AppSettings.FMVersion reports the unsent count and a receipt sequence number for
 * each index. Each sequence number is then looked up through a stored procedure, which appends its
 * rows to Items. All of this runs from the constructor, so creating the view model already makes
 * device and database calls.
 */
using System;
using Pharmacy.POS.Win.View;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using System.ComponentModel;

namespace Pharmacy.POS.View.CashReports
{
    public class UnsentCheckReportViewModel : Win.View.BaseViewModel
    {
        public List<DocumentCheckOFD> Items { get; set; }
        public UnsentCheckReportViewModel(ISynchronizeInvoke syncronizeInvoke = null) : base(syncronizeInvoke)
        {
            Items = new List<DocumentCheckOFD>();
            this.LoadItems();
        }
        internal void LoadItems()
        {
            var unsentChecksRequest = LoadReceiptSequences();
            Items?.Clear();
            unsentChecksRequest.ForEach(item => this.Load(item));
            RaisePropertyChanged("Items");
        }
        /// <summary>
        /// Получить список порядковых номеров чеков, который не отправлялись в ОФД
        /// </summary>
        private List<int> LoadReceiptSequences()
        {
            int requestNumber = 0;
            // A version of exactly 4 selects OFDManager4, and any other value uses OFDManager.
            if (AppSettings.FMVersion == 4)
            {
                requestNumber = Win.Manager.OFDManager4.GetUnsentCheckCount();
            }
            else
            {
                requestNumber = Win.Manager.OFDManager.GetUnsentCheckCount();
            }
            var receiptSequence = new List<int>();
            for (int i = 0; i <= requestNumber; i++)
            {
                string sequence = "0";
                if (AppSettings.FMVersion == 4)
                {
                    sequence = Win.Manager.OFDManager4.GetUnsendCheckInfoByNumber(i);
                }
                else
                {
                    // This call blocks on the task's Result. When the result or its ReceiptSeq is
                    // null, it falls back to "0", which is then looked up as receipt number 0.
                    sequence = Win.Manager.OFDManager.GetUnsendCheckInfoByNumber(i).Result?.ReceiptSeq ?? "0";
                }
                // int.Parse throws if a manager returns text that is not an integer, and that
                // aborts the whole load.
                receiptSequence.Add(int.Parse(sequence));
            }
            return receiptSequence;
        }

        private void Load(int item)
        {
            // Each sequence number gets its own connection, so N unsent receipts mean N separate
            // queries.
            using (SqlConnection context = GetConnection())
            {
                context.Open();
                Items.AddRange(context.Query<DocumentCheckOFD>("sp_ManagerDocumentCheckOFDByNumberSelect @DocumentCashNumber", new { DocumentCashNumber = item })?.ToList());
            }
        }
    }

    public class DocumentCheckOFD
    {
        [DisplayName("ID терминала")]
        public string TerminalID { get; set; }
        [DisplayName("Номер чека")]
        public int ReceiptSeq { get; set; }
        [DisplayName("Дата транзакции")]
        public DateTime? DateTime { get; set; }
        [DisplayName("Фискальный знак")]
        public string FiscalSign { get; set; }
        /// <summary>
        /// The applet version is kept on the row but hidden from property-driven views.
        /// </summary>
        [Browsable(false)]
        public int AppletVersion { get; set; }
        [DisplayName("URL QR-кода")]
        public string QRCodeURL { get; set; }
        [DisplayName("Cумма")]
        public string OFDCheckSum { get; set; }
    }
}
