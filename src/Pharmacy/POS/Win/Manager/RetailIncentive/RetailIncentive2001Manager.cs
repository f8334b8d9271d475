/*
 * Works out whether a saved receipt, identified by its document GUID, earns a buy-and-get retail
 * incentive, and adds the reward lines to that receipt if it does. Check must run first: it loads
 * and tests the buy conditions through BuyMaterial, loads the rewards through GetMaterial, builds
 * a readable summary in Info and sets HasInsetive. Apply then relies on the BuyItems and GetItems
 * that Check stored. It scales each reward by how many times the purchase covers the requirement,
 * adds it as a receipt line, and writes its discount through a stored procedure. All data access
 * goes through Dapper on connections from the base class.
 */
using Dapper;
using DevExpress.XtraEditors;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.ProductBatchRest;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Pharmacy.POS.Win.Manager.RetailIncentive
{
    public class RetailIncentive2001Manager : BaseViewModel
    {
        /// <summary>
        /// Buy-condition rows of the single offer chosen by BuyMaterial; they are set by Check and
        /// read by Apply to scale the rewards.
        /// </summary>
        List<RetailIncentive2001ModelBuy> _BuyItems;
        List<RetailIncentive2001ModelGet> _GetItems;
        string _Info;
        /// <summary>
        /// Only Check sets this to true; Apply refuses to run while it is false.
        /// </summary>
        bool _HasInsetive;
        Guid _DocumentCheckGuid;

        /// <summary>
        /// The receipt GUID is the only input; every query in the class is keyed on it, directly or
        /// through rows loaded with it.
        /// </summary>
        public RetailIncentive2001Manager(Guid documentCheckGuid) : base(null)
        {
            DocumentCheckGuid = documentCheckGuid;
        }
        public List<RetailIncentive2001ModelBuy> BuyItems
        {
            get
            {
                return _BuyItems;
            }
            set
            {
                _BuyItems = value;
            }
        }
        public List<RetailIncentive2001ModelGet> GetItems
        {
            get
            {
                return _GetItems;
            }
            set
            {
                _GetItems = value;
            }
        }

        public string Info
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
            }
        }
        public bool HasInsetive
        {
            get
            {
                return _HasInsetive;
            }
            set
            {
                _HasInsetive = value;
            }
        }

        public Guid DocumentCheckGuid { get => _DocumentCheckGuid; internal set => _DocumentCheckGuid = value; }

        /// <summary>
        /// Returns false and leaves Info, BuyItems and GetItems untouched if no buy condition is
        /// met or the incentive has no reward rows. The header uses the first buy row, as all
        /// returned rows belong to one offer.
        /// </summary>
        public bool Check()
        {
            var buys = BuyMaterial();
            if (buys == null || buys.Count == 0) return false;
            BuyItems = buys;
            var str = new StringBuilder();
            var buy = buys.First();
            str.AppendLine($"{buy.RetailEventTypeCode}" + @"""");
            str.AppendLine(@"Event ID : " + buy.RetailEventID);
            str.AppendLine(@"Description : " + buy.Description);
            str.AppendLine(Environment.NewLine + @"Buy Details :");
            // Each buy row gets one line, followed by a joining word taken from that row's And/Or
            // code; no word follows the last row.
            for (int i = 0; i < buys.Count; i++)
            {
                str.AppendLine($"Product: {buys[i].ProductName}  بتعداد  {buys[i].RequirementQuantityDecimalValue}" + buys[i].UnitName);
                if (i + 1 < buys.Count)
                {
                    if (buys[i].AndOrBusinessRuleExpressionTypeCode.Equals("And"))
                    {
                        str.AppendLine("به همراه");
                    }
                    else
                    {
                        str.AppendLine("یا");
                    }
                }
            }
            // Rewards are looked up by the incentive GUID of the first buy row.
            var gets = GetMaterial(buy.RetailIncentiveGuid);
            if (gets == null || gets.Count == 0) return false;
            GetItems = gets;
            var get = gets.First();
            str.AppendLine(Environment.NewLine + @"نوع هدیه:");
            for (int i = 0; i < gets.Count; i++)
            {
                var item = gets[i];
                decimal qty = default;
                // Interval codes 1 and 9 show the lower granted quantity, code 7 the upper one,
                // and any other code shows 0. Apply instead uses the upper bound for every code
                // except 1 and 9.
                switch (item.IntervalBoundaryTypeCode ?? 0)
                {
                    case 1: qty = item.GrantedQuantityLowerBoundaryDecimalValue ?? 0; break;
                    case 9: qty = item.GrantedQuantityLowerBoundaryDecimalValue ?? 0; break;
                    case 7: qty = item.GrantedQuantityUpperBoundaryDecimalValue ?? 0; break;
                }
                // The wording comes from the discount type of the first reward row: 2 is a fixed
                // price, 3 is free and 4 is a percentage. Any other code adds no text for the
                // item.
                switch (get.GroupRetailIncentiveOfferDiscountTypeCode ?? 0)
                {
                    case 2: str.Append($"Pay {item.PriceAmount} For {item.ProductName} {qty}{item.UnitName}"); break;
                    case 3: str.Append($"Get {item.ProductName} {qty}{item.UnitName} For Free"); break;
                    case 4: str.Append($"{item.GroupDiscountPercent} % discount item {item.ProductName} {qty}{item.UnitName}"); break;
                }
                if (i + 1 < gets.Count)
                {
                    if (item.AndOrBusinessRuleExpressionTypeCode.Equals("And"))
                    {
                        str.AppendLine("به همراه");
                    }
                    else
                    {
                        str.AppendLine("یا");
                    }
                }
            }
            Info = str.ToString();
            HasInsetive = true;
            return HasInsetive;
        }
        /// <summary>
        /// Returns null when the offer has no rows, no receipt line meets a single row's quantity,
        /// or the group test fails. Otherwise it returns the rows of the matched offer with
        /// BuyQuantity filled from the receipt.
        /// </summary>
        List<RetailIncentive2001ModelBuy> BuyMaterial()
        {
            var result = new List<RetailIncentive2001ModelBuy>();
            var buyProducts = new List<BuyProductModel>();
            using (var conn = GetConnection())
            {
                result = conn.Query<RetailIncentive2001ModelBuy>(
                    "usp_RetailIncentiveCheck_BuyAll_Select",
                    new
                    {
                        DocumentCheckGuid = DocumentCheckGuid
                    }).ToList();
                buyProducts = conn.Query<BuyProductModel>(
                    "usp_DocumentCheck_SelectLineItems",
                    new
                    {
                        DocumentCheckGuid = DocumentCheckGuid
                    }).ToList();
            }
            if (result.Count == 0) return null;
            var groups = new List<Guid>();
            // The first line item of the receipt that matches a buy row decides the offer. Line
            // items that match no buy row with enough quantity are skipped; on a match, the offer
            // of that first matching row is kept and the loop ends.
            foreach (var buyProduct in buyProducts)
            {
                var r = result
                    .Where(w => w.ProductGuid == buyProduct.ProductGuid && w.RequirementQuantityDecimalValue <= buyProduct.QuantityDecimal).ToList();
                if (r.Count > 0)
                {
                    groups = result
                        .Where(w => w.RetailIncentiveOfferBuyGuid == r[0].RetailIncentiveOfferBuyGuid).Select(s => s.RetailIncentiveOfferBuyProductGroupGuid.Value).Distinct().ToList();
                    result = result
                        .Where(w => w.RetailIncentiveOfferBuyGuid == r[0].RetailIncentiveOfferBuyGuid).ToList();
                    break;
                }
                else
                {
                    continue;
                }
            }
            // Only the first receipt line for a product is copied into BuyQuantity. Offer rows
            // whose product is not on the receipt keep a null BuyQuantity, which the Contain and
            // NotContain tests below rely on.
            foreach (var r in result)
            {
                var buyProduct = buyProducts
                    .FirstOrDefault(f => f.ProductGuid == r.ProductGuid);
                if (buyProduct != null) r.BuyQuantity = buyProduct.QuantityDecimal;
            }
            if (groups.Count == 0) return null;
            var flag = true;
            // The first row's operator decides for the whole offer. If it is neither AND nor OR,
            // flag stays true and the rows are returned without a group test.
            var expressionAnd = result.FirstOrDefault().AndOrBusinessRuleExpressionTypeCode.ToUpper();
            if (expressionAnd.Equals("AND"))
            {
                // For AND, every group must pass. Each group's bought quantity is summed, with
                // nulls ignored, and compared with its first row's requirement; for example,
                // bought quantities 2 and 1 against a requirement of 4 fail. Contain needs at
                // least one product of the group bought. NotContain needs every product of the
                // group bought.
                foreach (var groupGuid in groups)
                {
                    if (!flag) break;
                    var eventu = result.FirstOrDefault(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid);
                    var expression = eventu.RetailBonusBuyProductSelectionConditionCode;
                    var totalBuyQty = result.Where(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid)
                        .Sum(s => s.BuyQuantity);
                    if ((totalBuyQty ?? 0) < (eventu.RequirementQuantityDecimalValue ?? 0))
                    {
                        flag = false;
                        continue;
                    }
                    else
                    {
                        if (expression.Equals("Contain")) flag = result
                                .Any(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid && w.BuyQuantity != null);
                        if (expression.Equals("NotContain")) flag = !result
                                .Any(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid && w.BuyQuantity == null);
                    }
                }
            }
            if (expressionAnd.Equals("OR"))
            {
                // For OR, the loop stops at the first group that passes. A group with another
                // selection code never sets flag here.
                flag = false;
                foreach (var groupGuid in groups)
                {
                    if (flag) break;
                    var eventu = result.FirstOrDefault(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid);
                    var expression = eventu.RetailBonusBuyProductSelectionConditionCode;
                    var totalBuyQty = result.Where(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid)
                        .Sum(s => s.BuyQuantity);
                    if ((totalBuyQty ?? 0) < (eventu.RequirementQuantityDecimalValue ?? 0))
                    {
                        flag = false;
                        continue;
                    }
                    else
                    {
                        if (expression.Equals("Contain")) flag = result
                                .Any(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid && w.BuyQuantity != null);
                        if (expression.Equals("NotContain")) flag = !result
                                .Any(w => w.RetailIncentiveOfferBuyProductGroupGuid == groupGuid && w.BuyQuantity == null);
                    }
                }
            }
            if (flag)
            {
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Requires a successful Check on this same instance, because it uses HasInsetive, BuyItems
        /// and GetItems from that call.
        /// </summary>
        internal void Apply()
        {
            if (!HasInsetive)
                throw new Exception("گیفت این فاکتور توصیه نمی شود");
            // The main form's items provide the product batches to pick from, and the cheque view
            // model loads the receipt so new lines can be added to it.
            var mainForm = new MainFormViewModel(null);
            mainForm.LoadItems();
            var form = new ChequeDetailViewModel(null);
            form.LoadModel(DocumentCheckGuid, null);
            // This is the number of whole times the offer is earned: the smallest ratio of bought
            // to required quantity, truncated. For example, 5 bought against 2 required and 7
            // against 3 give 2.5 and 2.33, so 2. Rows whose ratio is null are ignored by Min.
            var tempQty = (int)(BuyItems.Min(m => m.BuyQuantity / m.RequirementQuantityDecimalValue) ?? 0);
            foreach(var item in GetItems)
            {
                var unit = GetProductUnitInfo(item.ProductGuid.Value, item.UnitCode);
                if (unit == null)
                    throw new Exception("Unit not found for product " + item.ProductName + " with unit code " + item.UnitCode);
                decimal qty = default;
                if (item.IntervalBoundaryTypeCode == 1 || item.IntervalBoundaryTypeCode == 9)
                    qty = item.GrantedQuantityLowerBoundaryDecimalValue.Value;
                else
                    qty = item.GrantedQuantityUpperBoundaryDecimalValue.Value;
                qty *= tempQty;
                // Converts to the base quantity through the unit's fraction; for example, 1
                // granted × 2 earned × 10/1 gives 20.
                var qtyFinal = qty * unit.UnitNumerator / unit.UnitDenominator;
                // Only a batch with a nonzero sales price is used. If the product has none, its
                // reward is skipped and nothing is raised.
                var batch = mainForm.Items.FirstOrDefault(f => f.ProductGuid == item.ProductGuid && (f.PriceSales ?? 0) != 0);
                if (batch != null)
                {
                    var lineItemGuid = form.AddItem(batch.ProductBatchGuid, unit.ProductUnitInfoGuid, qtyFinal, "");
                    var lineItem = form.Items.First(f => f.DocumentCheckLineItemGuid == lineItemGuid);
                    var sql = "usp_DocumentCheckLineItem_RetailIncentive_Update";
                    decimal discount = default;
                    // The discount is per line price. Type 2 leaves the offer price, for example
                    // 100 − 70 = 30. Type 3 leaves 0.01 to pay. Type 4 takes a percentage, for
                    // example 10% of 100 = 10. Other codes give a discount of 0.
                    switch (item.GroupRetailIncentiveOfferDiscountTypeCode ?? 0)
                    {
                        case 2: discount = lineItem.PriceSales - item.PriceAmount; break;
                        case 3: discount = lineItem.PriceSales - 0.01m; break;
                        case 4: discount = (item.GroupDiscountPercent ?? 0) / 100 * lineItem.PriceSales; break;
                    }
                    using (var conn = GetConnection())
                    {
                        // The line's quantity, discount and the current user name are written back
                        // against the line GUID returned by AddItem.
                        conn.Execute(sql,
                            new
                            {
                                Quantity = lineItem.Quantity,
                                Discount = discount,
                                UserName = SessionManager.CurrentUser.UserName,
                                DocumentCheckLineItemGuid = lineItem.DocumentCheckLineItemGuid
                            });
                    }
                }
            }
        }
        List<RetailIncentive2001ModelGet> GetMaterial(Guid RetailIncentiveGuid)
        {
            var result = new List<RetailIncentive2001ModelGet>();
            using (var conn = GetConnection())
            {
                result = conn.Query<RetailIncentive2001ModelGet>(
                    "usp_RetailIncentiveCheck_GetAll_Select",
                    new
                    {
                        RetailIncentiveGuid = RetailIncentiveGuid
                    }).ToList();
            }
            return result;
        }
        Guid? BuyByDocument(Guid documentCheckGuid)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Returns the first unit row for the product and unit code, or null when there is none;
        /// Apply raises an error on null.
        /// </summary>
        internal ProductUnitInfo GetProductUnitInfo(Guid productGuid, string unitSapCode)
        {
            var result = new ProductUnitInfo();
            using (var conn = GetConnection())
            {
                result = conn.Query<ProductUnitInfo>(
                    "usp_GetProductUnitInfoByProductGuid",
                    new
                    {
                        productGuid = productGuid,
                        unitSapCode = unitSapCode
                    }).FirstOrDefault();
            }
            return result;
        }

    }
}
