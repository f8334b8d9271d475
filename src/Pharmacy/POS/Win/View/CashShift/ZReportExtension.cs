/*
 * Maps a ShiftResponseResult from the fiscal module either to a display model or to a
 * DocumentShiftOFD record. Both methods copy the same fields. Amounts are cast to decimal and
 * divided by 100, while the two counts are cast without scaling.
 */
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using Pharmacy.POS.Win.Manager.Documents;
using System;

namespace Pharmacy.POS.Win.View.CashShift
{
    public static class ZReportExtension
    {
        /// <summary>
        /// Leaves the input untouched and returns a new display model on each call.
        /// </summary>
        public static ShiftResponseResultDisplayModel ParceToDisplayModel(this ShiftResponseResult ofdresult)
        {
            ShiftResponseResultDisplayModel model = new ShiftResponseResultDisplayModel();
            model.AppletVersion = ofdresult.AppletVersion;
            model.CloseTimeDateTime = ofdresult.CloseTimeDateTime;
            model.Count = ofdresult.Count;
            model.FirstReceiptSeq = ofdresult.FirstReceiptSeq;
            model.LastReceiptSeq = ofdresult.LastReceiptSeq;
            model.Number = ofdresult.Number;
            model.OpenTimeDateTime = ofdresult.OpenTimeDateTime;
            model.TerminalID = ofdresult.TerminalID;
            // Divides by 100 as hundredths, so a TotalRefundCard of 12345 becomes 123.45; the same
            // holds for the other amount fields.
            model.TotalRefundCard = (decimal)ofdresult.TotalRefundCard / 100;
            model.TotalRefundCash = (decimal)ofdresult.TotalRefundCash / 100;
            // Counts are not divided, so a TotalRefundCount of 7 stays 7.
            model.TotalRefundCount = (decimal)ofdresult.TotalRefundCount;
            model.TotalRefundVAT = (decimal)ofdresult.TotalRefundVAT / 100;
            model.TotalSaleCard = (decimal)ofdresult.TotalSaleCard / 100;
            model.TotalSaleCash = (decimal)ofdresult.TotalSaleCash / 100;
            model.TotalSaleCount = (decimal)ofdresult.TotalSaleCount;
            model.TotalSaleVAT = (decimal)ofdresult.TotalSaleVAT / 100;
            return  model;
        }

        public static DocumentShiftOFD  ParceToShiftOFD(this ShiftResponseResult ofdresult)
        {
            DocumentShiftOFD model = new DocumentShiftOFD();
            // Each call gets a fresh Guid, so mapping the same result twice gives two distinct
            // records.
            model.DocumentShiftOFDGuid = Guid.NewGuid();
            model.AppletVersion = ofdresult.AppletVersion;
            model.CloseTimeDateTime = ofdresult.CloseTimeDateTime;
            model.Count = ofdresult.Count;
            model.FirstReceiptSeq = ofdresult.FirstReceiptSeq;
            model.LastReceiptSeq = ofdresult.LastReceiptSeq;
            model.Number = ofdresult.Number;
            model.OpenTimeDateTime = ofdresult.OpenTimeDateTime;
            model.TerminalID = ofdresult.TerminalID;
            model.TotalRefundCard = (decimal)ofdresult.TotalRefundCard / 100;
            model.TotalRefundCash = (decimal)ofdresult.TotalRefundCash / 100;
            // Like the display mapping, the refund and sale counts keep their value unscaled.
            model.TotalRefundCount = (decimal)ofdresult.TotalRefundCount;
            model.TotalRefundVAT = (decimal)ofdresult.TotalRefundVAT / 100;
            model.TotalSaleCard = (decimal)ofdresult.TotalSaleCard / 100;
            model.TotalSaleCash = (decimal)ofdresult.TotalSaleCash / 100;
            model.TotalSaleCount = (decimal)ofdresult.TotalSaleCount;
            model.TotalSaleVAT = (decimal)ofdresult.TotalSaleVAT / 100;
            return model;
        }

    }
}
