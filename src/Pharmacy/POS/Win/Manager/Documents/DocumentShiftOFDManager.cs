/*
 * Copies shift records from a fiscal device into the local SQL Server table DocumentShiftOFD.
 * PopulateOFDShifts drives the flow. It makes sure the table exists and reads the device's current
 * shift info. It then compares the device's shift count with the rows already stored for that
 * terminal, and if they differ it fetches each earlier shift by number and passes it to AddShift.
 * AddShift skips shifts already stored, so repeated runs add no duplicate rows.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using Dapper;
using OFD.CashApp.Logics.Base;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using Pharmacy.POS.Win.View.CashShift;

namespace Pharmacy.POS.Win.Manager.Documents
{
    public class DocumentShiftOFDManager
    {
        public static void PopulateOFDShifts()
        {
            CreateTableIfNotExists();
            // The device address comes from the current session's settings, so a session must
            // exist before this runs.
            IShiftManager manager = ShiftManagerFactory.Create(SessionManager.SessionSetting(SessionManager.SessionID).OFDDeviceControlIpAddress);
            ShiftResponseModel currentShift = manager.GetCurrentShiftInfo();
            // A device error stops the sync with an exception carrying its code, data and message,
            // and no shift is written.
            if (currentShift.Error != null)
                throw new Exception(currentShift.Error.Code + ": " + currentShift.Error.Data + ": " + currentShift.Error.Message);
            // A null terminal ID is counted as an empty string, so it matches only rows whose
            // TerminalID is empty.
            int zReportCount = GetDbZReportCount(currentShift.Result?.TerminalID);
            // Only shift numbers 1 to Count - 1 are copied below, so a stored count of Count - 1
            // means nothing is missing. For example, Count = 5 with 4 stored rows returns at once.
            // If Result is null, this comparison is false and the loop runs zero times.
            if (zReportCount == currentShift.Result?.Count - 1) return;

            ShiftResponseModel shift = new ShiftResponseModel();
            // Every number is fetched again even if only one is missing, and AddShift's duplicate
            // check stops stored shifts from being inserted twice. Numbers for which the device
            // returns no Result are skipped.
            for (int i = 1; i < currentShift.Result?.Count; i++)
            {
                shift = manager.GetShiftInfoByNumber(i);
                if (shift.Result != null)
                {
                    AddShift(shift.Result.ParceToShiftOFD());
                }
            }
        }

        private static void CreateTableIfNotExists()
        {
            using (SqlConnection connection = SessionManager.GetConnection())
            {
                // OBJECT_ID with type 'U' is non-null only for an existing user table, so the
                // CREATE runs only on first use.
                if (!connection.QueryFirstOrDefault<bool>("SELECT OBJECT_ID('[dbo].[DocumentShiftOFD]', N'U') IS NOT NULL"))
                {
                    // The composite key on TerminalID and Number lets several terminals share one
                    // table while each shift number appears once per terminal.
                    connection.Query(
                        "CREATE TABLE[dbo].[DocumentShiftOFD] (" +
                        "	[TerminalID] [varchar] (50)," +
	                    "   [Number][int] NOT NULL," +
	                    "   [StartTime] [datetime2] NOT NULL," +
	                    "   [EndTime] [datetime2] NULL," +
	                    "   [GoodsTotalCount] [int] NULL," +
	                    "   [ReceiptCountWithCorrection] [int] NULL," +
	                    "   [ReceiptCount] [int] NULL," +
	                    "   [ReturnsTotalCount] [int] NULL," +
	                    "   [ReturnsCount] [int] NULL," +
	                    "   [CheckWithoutUDValue] [int] NULL," +
	                    "   [TotalAmountCash] [decimal] (12, 2) NULL," +
	                    "   [TotalAmountCashless] [decimal] (12, 2) NULL," +
	                    "   [CashInStart] [decimal] (12, 2) NULL," +
	                    "   [CashOutStart] [decimal] (12, 2) NULL," +
	                    "   CONSTRAINT [PK_DocumentShiftOFD] PRIMARY KEY CLUSTERED([TerminalID] ASC, [Number] ASC)" +
                        ")", buffered: true);
                }
            }
        }

        private static int GetDbZReportCount(string terminalId)
        {
            using (SqlConnection connection = SessionManager.GetConnection())
            {
                return connection.QueryFirstOrDefault<int>("SELECT COUNT(TerminalID) FROM DocumentShiftOFD WHERE TerminalID=@TerminalID", new { TerminalID = terminalId ?? string.Empty });
            }
        }

        public static void AddShift(DocumentShiftOFD shift)
        {
            using (SqlConnection connection = SessionManager.GetConnection())
            {
                if (connection.Query<DocumentShiftOFD>("SELECT * FROM DocumentShiftOFD WHERE Number=@Number AND TerminalID=@TerminalID", new { shift.Number, shift.TerminalID }).FirstOrDefault() != null) return;
                // Dapper binds each @ name to the property of shift with the same name. Open and
                // close times fill StartTime and EndTime, sale and refund counts fill ReceiptCount
                // and ReturnsCount, and cash and card totals fill TotalAmountCash and
                // TotalAmountCashless. The remaining columns get NULL.
                connection.Execute(
                    "INSERT INTO DocumentShiftOFD(" +
                    "TerminalID," +
                    "Number," +
                    "StartTime," +
                    "EndTime," +
                    "GoodsTotalCount," +
                    "ReceiptCountWithCorrection," +
                    "ReceiptCount," +
                    "ReturnsTotalCount," +
                    "ReturnsCount," +
                    "CheckWithoutUDValue," +
                    "TotalAmountCash," +
                    "TotalAmountCashless," +
                    "CashInStart," +
                    "CashOutStart) " +
                    "VALUES(" +
                    "@TerminalID," +
                    "@Number," +
                    "@OpenTimeDateTime," +
                    "@CloseTimeDateTime," +
                    "NULL," +
                    "NULL," +
                    "@TotalSaleCount," +
                    "NULL," +
                    "@TotalRefundCount," +
                    "NULL," +
                    "@TotalSaleCash," +
                    "@TotalSaleCard," +
                    "NULL," +
                    "NULL)",
                    shift);
            }
        }
    }
}
