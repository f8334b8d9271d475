/*
 * Plain data shapes with no behaviour of their own: a sync result pairing per-receipt items with a
 * success count, a per-transaction file record, and a fiscal memory status that nests three
 * Accumulator objects. Nothing here validates or links values; SuccessfulsCount is not computed
 * from Items, so callers must keep the two consistent.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.POS.Win.Models
{
    public class SyncResponse
    {
        public List<SyncItem> Items { get; set; }
        public int SuccessfulsCount { get; set; }
    }

    public class SyncItem
    {
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        public string StatusText { get; set; }
    }

    public class DatabaseFileInfo
    {
        public int TXID { get; set; }
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        /// <summary>
        /// Stored as text rather than DateTime, so no parsing or format check happens here.
        /// </summary>
        public string Time { get; set; }
        public int Version { get; set; }
        public string ReceiptType { get; set; }
        public string OperationType { get; set; }
    }

    public class FiscalMemoryInfoResponse
    {
        public string TerminalID { get; set; }
        public long ReceiptSeq { get; set; }
        public string LastOperationTime { get; set; }
        public string FirstUnacknowledgedReceiptTime { get; set; }

        // Storage
        public int ZReportsCount { get; set; }
        public int ReceiptsCount { get; set; }
        public int ZReportsCapacity { get; set; }
        public int ReceiptsCapacity { get; set; }
        public int ZReportsAllocated { get; set; }
        public int ReceiptsAllocated { get; set; }
        public int FReportCurrentIndex { get; set; }
        public int ZReportCurrentIndex { get; set; }
        public int ReceiptCurrentIndex { get; set; }
        public int BorrowedReceiptFilesCount { get; set; }

        /// <summary>
        /// Each of these three starts as null until assigned, since no constructor creates them.
        /// </summary>
        public Accumulator CashAccomulator { get; set; }
        public Accumulator CardAccomulator { get; set; }
        public Accumulator VATAccomulator { get; set; }
    }

    /// <summary>
    /// Keeps sale and refund totals apart as long values; nothing here nets or checks them.
    /// </summary>
    public class Accumulator
    {
        public long Sale { get; set; }
        public long Refund { get; set; }
    }
}
