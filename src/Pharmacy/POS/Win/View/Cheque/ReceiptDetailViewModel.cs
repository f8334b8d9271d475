/*
 * Builds a sales receipt in memory: a DocumentCheck header plus its display lines, each paired
 * with a record of the batch, unit and quantities it was made from. AddItem, UpdateItem and
 * RecalculationPrices all produce a line the same way: run the insert-and-select statement to get
 * the line's guid, then fill product names, barcodes, series, expiry and unit text from two more
 * queries on the same connection. The two lists are linked by a shared guid and kept at matching
 * positions, and every change to Items ends with a property-change notification. Model.Items
 * receives the lines only when LoadModelWithItems is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Pharmacy.POS.Common;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ReceiptDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// One entry per line in Items, matched by LineItemGuid equal to the line's
        /// DocumentCheckLineItemGuid; it keeps the batch, unit and entered quantities needed to
        /// rebuild that line later.
        /// </summary>
        private List<LineItemModelForFutureRealization> lineItemModelForFutures;
        private List<DocumentCheckLineItem> items;
        private DocumentCheck model;
        /// <summary>
        /// Next display number for a new line; starts at 1, rises by one per AddItem and is not
        /// reset by AddNew or Delete, so numbering can have gaps after deletions.
        /// </summary>
        private int productOrderNumber;

        public ReceiptDetailViewModel(ISynchronizeInvoke @SynchronizeInvoke = null)
               : base(SynchronizeInvoke)
        {
            productOrderNumber = 1;
            Model = new DocumentCheck();
            Items = new List<DocumentCheckLineItem>();
            LineItemModelForFutures = new List<LineItemModelForFutureRealization>();
        }

        public List<LineItemModelForFutureRealization> LineItemModelForFutures
        {
            get { return lineItemModelForFutures; }
            set { lineItemModelForFutures = value; }
        }

        public List<DocumentCheckLineItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        public DocumentCheck Model
        {
            get { return model; }
            set { model = value; }
        }

        public int ProductOrderNumber
        {
            get { return productOrderNumber; }
            set { productOrderNumber = value; }
        }

        /// <summary>
        /// Rebuilds one line with a new quantity while keeping its list position and OrderNumber.
        /// The guid must be in both lists: if it is not in Items, item is null and reading its
        /// OrderNumber throws.
        /// </summary>
        public void UpdateItem(Guid lineItemGuid, decimal quantity)
        {
            var item = Items.Where(i => i.DocumentCheckLineItemGuid == lineItemGuid).FirstOrDefault();
            var lineItemModel = LineItemModelForFutures.Where(i => i.LineItemGuid == lineItemGuid).FirstOrDefault();

            // Indexes are taken before removal so the rebuilt line and the updated record go back
            // into the same slots; updating the second of three lines reinserts both at index 1.
            var itemIndex = Items.IndexOf(item);
            var lineItemModelIndex = LineItemModelForFutures.IndexOf(lineItemModel);
            // The rebuilt line keeps its own OrderNumber.
            var orderNumber = item.OrderNumber;

            Items.Remove(item);

            using (SqlConnection connection = GetConnection())
            {
                // Unlike AddItem, a zero quantity is passed through unchanged, and Math.Abs turns
                // a negative entry into its positive amount, so -3 is sent as 3.
                item = connection.Query<DocumentCheckLineItem>(SQLForCreatingLineItemDetailsWithoutWritingDB(), new
                {
                    productBatchGuid = lineItemModel.productBatchGuid,
                    productUnitInfoGuid = lineItemModel.productUnitInfoGuid,
                    cashierName = SessionManager.CurrentUser.UserName,
                    quantity = Math.Abs(quantity),
                    batchOpearionDocType = BatchOperationDocType.ChequeSale,
                    documentCheckGuid = Model.DocumentCheckGuid,
                    organizationType = SessionManager.Organization.OranizationType,
                    stanNumber = "",
                    creditCardProtocolNumber = "",
                    lineItemGuid = lineItemGuid
                }).FirstOrDefault();
                // If the statement returns no row, item is null and this assignment throws.
                item.OrderNumber = orderNumber;

                // Columns are read by name at run time through dynamic; if no product row exists,
                // product is null and the first member access throws.
                dynamic product =
                    connection.Query(@"select * from CustomerProduct where uid in (select productuid  from ProductBatch where [uid]=@productBatchUID)", 
                    new
                    {
                        productBatchUID = lineItemModel.productBatchGuid
                    }).FirstOrDefault();

                item
                    .ProductFactoryDisplayName = product.productFactory;
                item
                    .ProductDisplayNameForCheque = product.productDisplayName;
                item
                    .ProductDisplayName = product.productDisplayName;
                item
                    .ProductBarcodeOFD = product.barcodeOfProductFactory;
                item
                    .ProductBarcode = product.barcodeOFD;
                item
                    .ProductClassCodeOFD = product.productClassCodeOFD;
                item
                    .Series = product.seria;
                item
                    .ExpirationDate = product.expirationDate;
                // The unit text is LookupValue, a space, then Capacity and PackingContent joined
                // by a space; values 'A', 10 and 'B' give 'A 10 B'. With no matching row,
                // FirstOrDefault leaves ProductUnit null.
                item.ProductUnit
                    = connection.Query<string>(@"select LookupValue + ' ' + concat(Capacity, ' ', PackingContent) as foo 
						from CustomerProduct as decd 
							left join LookupValue as lv on lv.UID = decd.Unit                            
						where decd.uid in (select pui.ProductUid from ProductUnitInfo as pui where pui.UID = @productUnitInfoGuid)",
                        new
                        {
                            productUnitInfoGuid = lineItemModel.productUnitInfoGuid
                        }).FirstOrDefault();
            }
            Items.Insert(itemIndex, item);
            LineItemModelForFutures.Remove(lineItemModel);
            // The record keeps the quantity as entered, sign included, while the statement used
            // its absolute value.
            lineItemModel.quantity = quantity;
            LineItemModelForFutures.Insert(lineItemModelIndex, lineItemModel);

            RaisePropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Adds a line and returns its guid. The record is stored with the quantities exactly as
        /// given, before the zero substitution below, so RecalculationPrices repeats that
        /// substitution from the stored values.
        /// </summary>
        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, decimal pieceQuantity)
        {
            // The return value is ignored here; AddNew uses the same call's result as the current
            // shift.
            SessionManager.CanAppContiniuWorking();

            var lineItemGuid = Guid.NewGuid();
            LineItemModelForFutures.Add(new LineItemModelForFutureRealization()
            {
                LineItemGuid = lineItemGuid,
                productBatchGuid = productBatchGuid,
                productUnitInfoGuid = productUnitInfoGuid,
                quantity = quantity,
                pieceQuantity = pieceQuantity
            });
            var item = new DocumentCheckLineItem();

            // When quantity is zero, the piece count is sent instead: quantity 0 with
            // pieceQuantity 5 sends 5.
            if (quantity == decimal.Zero) quantity = pieceQuantity;

            using (var connection = GetConnection())
            {
                item = connection.Query<DocumentCheckLineItem>(SQLForCreatingLineItemDetailsWithoutWritingDB(), new
                {
                    productBatchGuid = productBatchGuid,
                    productUnitInfoGuid = productUnitInfoGuid,
                    cashierName = SessionManager.CurrentUser.UserName,
                    quantity = Math.Abs(quantity),
                    batchOpearionDocType = BatchOperationDocType.ChequeSale,
                    documentCheckGuid = Model.DocumentCheckGuid,
                    organizationType = SessionManager.Organization.OranizationType,
                    stanNumber = "",
                    creditCardProtocolNumber = "",
                    lineItemGuid = lineItemGuid
                }).FirstOrDefault();
                // The number is read and then incremented, so the first added line gets 1 and the
                // second gets 2.
                item.OrderNumber = ProductOrderNumber;
                ProductOrderNumber++;

                dynamic product =
                    connection.Query(@"select * from CustomerProduct where uid in (select productuid  from ProductBatch where [uid]=@productBatchUID)",
                    new
                    {
                        productBatchUID = productBatchGuid
                    }).FirstOrDefault();

                item
                    .ProductFactoryDisplayName = product.productFactory;
                item
                    .ProductDisplayNameForCheque = product.productDisplayName;
                item
                    .ProductDisplayName = product.productDisplayName;
                item
                    .ProductBarcodeOFD = product.barcodeOfProductFactory;
                item
                    .ProductBarcode = product.barcodeOFD;
                item
                    .ProductClassCodeOFD = product.productClassCodeOFD;
                item
                    .Series = product.seria;
                item
                    .ExpirationDate = product.expirationDate;
                item.ProductUnit
                    = connection.Query<string>(@"select LookupValue + ' ' + concat(Capacity, ' ', PackingContent) as foo 
							from CustomerProduct as decd 
								left join LookupValue as lv on lv.UID = decd.Unit                            
							where decd.uid in (select pui.ProductUid from ProductUnitInfo as pui where pui.UID = @productUnitInfoGuid)",
                        new
                        {
                            productUnitInfoGuid = productUnitInfoGuid
                        }).FirstOrDefault();
            }
            // The returned guid is the one generated above, so a match occurs only if Items
            // already holds a line with that guid; that line is then replaced in place rather than
            // appended.
            var exist = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == item.DocumentCheckLineItemGuid);
            if (exist == null)
            {
                Items.Add(item);
            }
            else
            {
                var index = Items.IndexOf(exist);
                Items.Remove(exist);
                Items.Insert(index, item);
            }
            // Items is a plain List, which raises no events when changed, so this notification is
            // what tells listeners that the lines changed.
            RaisePropertyChanged(nameof(Items));

            // This is the uid read back from the inserted row, equal to lineItemGuid.
            return item.DocumentCheckLineItemGuid;
        }

        private string SQLForCreatingLineItemDetailsWithoutWritingDB()
        {
            return (@"insert 
						CheckLineItem
						(
							UID,
							ProductBatchUID,
							ProductUnitInfoUID,
							CreateUser,
							Quantity,
							AmountFee,
							BatchOpearionDocType,
							Discount,
							DocCheckUID,
							SapCode,
							StanNumber,
							PaymentType,
							CreditCardProtocolNumber,
							MarketerINN,
							MarketName,
							OrganizationType,
							OrderNumber,
							PaymentTypeName
						) 
						select 
							@lineItemGuid,
							ProductBatchUID,
							ProductUnitInfoUID,
							@cashierName,
							@quantity,
							case 
								when @quantity=0 
								then pu.MarketPrice
								else isnull(@quantity*pu.MarketPrice,0)
							end,
							@batchOpearionDocType,
							0,
							@documentCheckGuid,
							LocationSapCode,
							@stanNumber,
							PaymentType = 4,
							CreditCardProtocolNumber,
							pu.MarketerINN,
							pu.MarketName,
							@organizationType,
							1,
							Name
						from ProductBatch pb
							left join Location as pu on pb.LocationUID = pu.uid
							left join PaymentType as pt on pt.UID = pu.PaymentType
						where pb.UID = @productBatchGuid
						and pu.uid = @productUnitInfoGuid
						
						select uid DocumentCheckLineItemGuid 
						from CheckLineItem 
						where UID = @lineItemGuid
						");
        }
        /// <summary>
        /// Removes the line and its record by guid. For an unknown guid both lookups return null,
        /// List.Remove(null) returns false, nothing changes, and the notification still fires.
        /// </summary>
        public void Delete(Guid lineItemGuid)
        {
            var item = Items.Where(i => i.DocumentCheckLineItemGuid == lineItemGuid).FirstOrDefault();
            Items.Remove(item);

            var temp = LineItemModelForFutures.Where(i => i.LineItemGuid == lineItemGuid).FirstOrDefault();
            LineItemModelForFutures.Remove(temp);
            RaisePropertyChanged(nameof(Items));
        }

        /// <summary>
        /// Nothing else in this class sets Model.Items, so call this after editing the lines and
        /// before Model is used with them.
        /// </summary>
        public void LoadModelWithItems()
        {
            Model.Items = Items;
        }

        /// <summary>
        /// Starts a new receipt header with a fresh guid, zero totals and the current shift,
        /// cashier, cash number and shop. Only Model is replaced; Items, the records and
        /// ProductOrderNumber keep their current contents.
        /// </summary>
        public void AddNew()
        {
            // The returned shift supplies DocumentShiftGuid and ShiftNumber below.
            var shift = SessionManager.CanAppContiniuWorking();
            Model = new DocumentCheck();
            Model.AmountSales = decimal.Zero;
            Model.BeginTime = DateTime.Now;
            Model.CashierName = SessionManager.CurrentUser.UserName;
            Model.CashNumber = SessionManager.CashNumber;
            Model.DiscountSales = decimal.Zero;
            Model.DocumentCheckGuid = Guid.NewGuid();
            Model.DocumentShiftGuid = shift.DocumentShiftGuid;
            Model.ShiftNumber = shift.DocumentNumber;
            Model.IsReturn = false;
            Model.ShopSapCode = SessionManager.Organization.SapCode;
            Model.TotalCost = decimal.Zero;
            Model.TotalSales = decimal.Zero;
            Model.Note = string.Empty;
            Model.DocumentDate = DateTime.Today;
            RaisePropertyChanged(nameof(Model));
        }

        /// <summary>
        /// Rebuilds a line from its stored record rather than from a passed quantity, keeping its
        /// OrderNumber and position. An unknown guid leaves item null, and the next line throws.
        /// </summary>
        public void RecalculationPrices(Guid CheckLineItemId)
        {
            var item = Items.Where(i => i.DocumentCheckLineItemGuid == CheckLineItemId).FirstOrDefault();
            var orderNumber = item.OrderNumber;
            var lineItemModel = LineItemModelForFutures.FirstOrDefault(i => i.LineItemGuid == CheckLineItemId);
            using (SqlConnection connection = GetConnection())
            {
                item = connection.Query<DocumentCheckLineItem>(SQLForCreatingLineItemDetailsWithoutWritingDB(), new
                {
                    productBatchGuid = lineItemModel.productBatchGuid,
                    productUnitInfoGuid = lineItemModel.productUnitInfoGuid,
                    cashierName = SessionManager.CurrentUser.UserName,
                    quantity = Math.Abs(lineItemModel.quantity == decimal.Zero ? lineItemModel.pieceQuantity : lineItemModel.quantity),
                    batchOpearionDocType = BatchOperationDocType.ChequeSale,
                    documentCheckGuid = Model.DocumentCheckGuid,
                    organizationType = SessionManager.Organization.OranizationType,
                    stanNumber = "",
                    creditCardProtocolNumber = "",
                    lineItemGuid = CheckLineItemId
                }).FirstOrDefault();
                item.OrderNumber = orderNumber;

                dynamic product =
                    connection.Query(@"select * from CustomerProduct where uid in (select productuid  from ProductBatch where [uid]=@productBatchUID)",
                    new
                    {
                        productBatchUID = lineItemModel.productBatchGuid
                    }).FirstOrDefault();

                item
                    .ProductFactoryDisplayName = product.productFactory;
                item
                    .ProductDisplayNameForCheque = product.productDisplayName;
                item
                    .ProductDisplayName = product.productDisplayName;
                item
                    .ProductBarcodeOFD = product.barcodeOfProductFactory;
                item
                    .ProductBarcode = product.barcodeOFD;
                item
                    .ProductClassCodeOFD = product.productClassCodeOFD;
                item
                    .Series = product.seria;
                item
                    .ExpirationDate = product.expirationDate;
                item.ProductUnit
                    = connection.Query<string>(@"select LookupValue + ' ' + concat(Capacity, ' ', PackingContent) as foo 
							from CustomerProduct as decd 
								left join LookupValue as lv on lv.UID = decd.Unit                            
							where decd.uid in (select pui.ProductUid from ProductUnitInfo as pui where pui.UID = @productUnitInfoGuid)",
                        new
                        {
                            productUnitInfoGuid = lineItemModel.productUnitInfoGuid
                        }).FirstOrDefault();
            }
            // The returned guid is CheckLineItemId, which was found in Items above, so this
            // normally takes the replace branch and the line keeps its position.
            var exist = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == item.DocumentCheckLineItemGuid);
            if (exist == null)
            {
                Items.Add(item);
            }
            else
            {
                var index = Items.IndexOf(exist);
                Items.Remove(exist);
                Items.Insert(index, item);
            }
            RaisePropertyChanged(nameof(Items));
        }
    }
}
