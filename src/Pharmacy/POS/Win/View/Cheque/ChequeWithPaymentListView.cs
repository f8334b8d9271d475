namespace Pharmacy.POS.Win.View.Cheque
{
    /// <summary>
    /// Cheques with their payments ("Чеки(подробно)"): the cheque list with a column per payment
    /// type and the VAT.
    /// </summary>
    public class ChequeWithPaymentListView : ChequeListView
    {
        public ChequeWithPaymentListView()
        {
            chequesGridView.Columns.AddRange(new[]
            {
                Column("TotalCash", "Наличный", 10, 90),
                Column("TotalATM", "Терминал", 11, 90),
                Column("ClickPass", "CLICK Pass", 12, 90),
                Column("PaymeGo", "Payme Go", 13, 90),
                Column("Uzum", "Uzum", 14, 90),
                Column("GoPharmOnline", "GoPharm online", 15, 90),
                Column("GoPharmOnlineAtmos", "GoPharm online(ATMOS)", 16, 90),
                Column("TotalVatSales", "Сумма с НДС", 17, 90),
                Column("TotalWithoutVatSales", "Сумма без НДС", 18, 90),
            });
            Text = "Чеки(подробно)";
        }
    }
}
