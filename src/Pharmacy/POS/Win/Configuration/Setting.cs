namespace Pharmacy.POS.Win.Configuration
{
    /// <summary>
    /// Texts of the quantity dialog's warnings (ChequeItemDetailView). lbl_ReceiptType_Barter is
    /// the product's receipt type, in lower case, of goods received by barter.
    /// </summary>
    internal static class Setting
    {
        internal static string lbl_ReceiptType_Barter => "бартер";
        internal static string lbl_WarningRecept_Barter => "Товар получен по бартеру. Проверьте количество перед продажей.";
        internal static string lbl_CheckQuantity => "Проверка количества";
        internal static string lbl_RetailSellingPriceEdit => "Цена продажи выше предельной розничной цены. Продажа по этой цене запрещена.";
        internal static string lbl_Warning => "Внимание";
    }
}
