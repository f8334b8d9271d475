/*
 * Lists the document kinds a batch operation can come from, each with a Russian display label in
 * its Description attribute. The values are explicit and skip numbers (1, 2, 11, 12, 30, 31, 40,
 * 50), so integer conversions must use exactly these codes.
 */
using System.ComponentModel;

namespace Pharmacy.POS.Common
{
    public enum BatchOperationDocType
    {
        [Description("Входящая поставка")]
        IncomeDelivery = 1,
        [Description("Заказ на входящую поставку")]
        InboundDeliveryOrder = 2,
        [Description("Чек продажа")]
        ChequeSale = 11,
        [Description("Чек возврат")]
        ChequeReturn = 12,
        [Description("Возврат поставщику")]
        ReturnToSupplier = 30,
        [Description("Заказ на возврат поставщику")]
        ReturnToSupplierOrder = 31,
        [Description("Перемещение между складами")]
        StorageMovement = 40,
        [Description("Списания")]
        WriteOff = 50
    }
}
