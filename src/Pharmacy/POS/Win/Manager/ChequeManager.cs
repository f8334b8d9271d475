/*
 * Turns sales rows from an Excel sheet into cheque lines spread over one or more cheques. Each
 * public method reads the first sheet, loads per-batch stock through the product-batch-rest view
 * model, and rejects the whole import if any SAP code's summed quantity exceeds its summed Rest.
 * Each then loops: it picks a random row that still has quantity to place, adds a randomly sized
 * line to the cheque held in the chequeViewModel field, writes profit columns through a Dapper
 * connection, and reloads that batch's stock so the next pick sees it. A cheque is passed to
 * Delayed and replaced once its sales total reaches the configured limit, and in two methods also
 * once it holds too many lines.
 */
using Dapper;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.View;
using Pharmacy.POS.Win.View.Cheque;
using Pharmacy.POS.Win.View.ProductBatchRest;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Holds one import configuration. The three Create methods share the same read, check and loop
    /// structure. They differ in how they size a line, how they handle label-scanned batches and
    /// when they roll over to a new cheque.
    /// </summary>
    public class ChequeManager
    {

        /// <summary>
        /// Supplies the workbook path, the per-cheque sales limit and the price-band quantity rules
        /// read by every Create method.
        /// </summary>
        private ChequeImportSetting settings;
        /// <summary>
        /// The cheque currently being filled. Each Create method assigns a fresh one before its
        /// loop and replaces it on rollover, so calls on one instance must not run at the same
        /// time.
        /// </summary>
        private ChequeDetailViewModel chequeViewModel;
        public ChequeManager(ChequeImportSetting settings)
        {

            this.settings = settings;

        }



        public void CreateCheques()
        {
            // Only sheet index 0 is read, and its column headers are used below as row keys.
            MSExcellReader excellReader = new MSExcellReader(settings.XlsxFileFullName);

            DataTable dataTable = excellReader.ReadFromXlsx(0);
            // Holds one ProductBatchRestModel per batch with its Rest. It must be loaded before
            // the shortage check and the batch lookups.
            View.ProductBatchRest.MainFormViewModel viewModel = new View.ProductBatchRest.MainFormViewModel(null);
            viewModel.LoadItems();

            List<ChequeImportLineItem> items = new List<ChequeImportLineItem>();
            foreach (DataRow row in dataTable.Rows)
            {
                ChequeImportLineItem lineItem = new ChequeImportLineItem();
                lineItem.ProductBatchSapCode = row["مدیریت**سريال کالا از سيستم جامع"].ToString();
                // int.Parse and decimal.Parse throw on an empty or non-numeric cell, so one bad
                // row aborts the import before any database write.
                lineItem.SalesQuantity = int.Parse(row["تعداد"].ToString());
                lineItem.OutQuantityTotal = 0;
                lineItem.PriceSales = decimal.Parse(row["مبلغ کل"].ToString());
                items.Add(lineItem);
            }
            // Quantities are summed per SAP code because a code may appear on several rows and its
            // batches' stock must cover them together. For example, rows of 4 and 7 for one code
            // need a total Rest of at least 11.
            var excells = items.GroupBy(g => g.ProductBatchSapCode).Select(s => new { ProductBatchSapCode = s.Key, SalesQuantity = s.Sum(ss => ss.SalesQuantity) }).ToList();
            StringBuilder strErrors = new StringBuilder();
            foreach (var item in excells)
            {
                decimal rest = viewModel.Items.Where(w => w.ProductBatchSapCode == item.ProductBatchSapCode).Sum(s => s.Rest);
                if (item.SalesQuantity > rest)
                {
                    strErrors.AppendLine("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                }
            }
            // All shortages are collected first, so one exception lists every short code and
            // nothing is written when any code is short.
            if(strErrors.Length > 0)
            {
                throw new Exception(strErrors.ToString());
            }

            // The connection is used only by Dapper calls, which open it when it is closed. It is
            // disposed when the loop ends or an exception escapes.
            using (SqlConnection connection = GetConnection())
            {
                chequeViewModel = new ChequeDetailViewModel(null);
                chequeViewModel.AddNew(false, "", null, null);

                Random r = new Random();
                var r2 = new Random();
                bool isProcess = true;

                while (isProcess)
                {
                    // Rows already fully placed, and any with zero or negative quantity, are
                    // dropped before drawing, which keeps the per-unit division below from
                    // dividing by zero. On a sheet with no rows, Count is 0, r.Next(0, 0) returns
                    // 0 and indexing the empty list throws.
                    items = items.Where(w => w.SalesQuantity - w.OutQuantityTotal > 0).ToList();
                    int maxItemCount = items.Count();
                    int g = r.Next(0, maxItemCount);
                    var item = items[g];
                    // The cheque's lines are reloaded so the total below includes the line added
                    // in the last pass.
                    chequeViewModel.LoadItems();
                 

                    // Rollover is checked before adding, so a cheque can end above the limit by
                    // the size of its final line.
                    if(chequeViewModel.Items.Sum(s=>s.TotalSales) >= settings.CheckTotalLimit)
                    {
                        chequeViewModel.Delayed();
                        chequeViewModel = new ChequeDetailViewModel(null);
                        chequeViewModel.AddNew(false, "", null, null);
                    }
                    // Takes the first batch of this code with at least one unit left. The upfront
                    // check compared totals only, so a missing batch here aborts partway, after
                    // earlier profit updates have already been written.
                    ProductBatchRestModel a = viewModel.Items.FirstOrDefault(f => f.ProductBatchSapCode == item.ProductBatchSapCode && f.Rest >= 1);

                    if (a == null)
                    {
                        throw new Exception("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                    }

                    // The quantity of this row still to place.
                    int rowCount = item.SalesQuantity - item.OutQuantityTotal;

                    // Random.Next excludes its upper bound, so with 10 left v is 1 to 9, and with
                    // 1 left Next(1, 1) returns 1.
                    int v = r2.Next(1, rowCount);
                    decimal? priceSales = item.PriceSales;
                    // Gives the per-unit price from the row's total; for example, 50,000 over 10
                    // units gives 5,000. This value is later written as UnitProfit.
                    priceSales = priceSales / item.SalesQuantity;

                    // Finds the first rule, in list order, whose inclusive price band contains the
                    // unit price.
                    ChequImportRule rule = settings.Rules.FirstOrDefault(f=>f.PriceFrom <= priceSales && f.PriceTo >= priceSales );
                    // v is redrawn only when it exceeds both QuantityMin and QuantityMax. For
                    // example, with a band of 2 and 4, v = 7 is redrawn to 2 or 3, while v = 1 is
                    // kept.
                    if(rule != null &&rule.QuantityMax < v && rule.QuantityMin < v)
                    {
                        v = r2.Next(rule.QuantityMin, rule.QuantityMax);
                    }
       
                    // Caps the line at the chosen batch's remaining stock, dropping any fraction
                    // of Rest.
                    if (v > a.Rest)
                    {
                        v = (int)a.Rest;
                    }

                    Guid documentCheckLineItemGuid = chequeViewModel.AddItem(a.ProductBatchGuid,a.ProductUnitInfoGuid,v, "");
                    // Counts the placed amount against the sheet row; this running total is what
                    // eventually ends the loop.
                    item.OutQuantityTotal += v;

              
                    // Sets the new line's profit columns from the sheet's unit price. Profit
                    // multiplies by the stored Quantity and TotalProfit by the stored
                    // QuantityTotal.
                    connection.Execute("UPDATE DocumentCheckLineItem SET UnitProfit = @UnitProfit ,Profit=  (@UnitProfit * Quantity),TotalProfit = (@UnitProfit * QuantityTotal)  WHERE DocumentCheckLineItemGuid=  @DocumentCheckLineItemGuid ",
                          new
                          {
                              UnitProfit = priceSales,
                              DocumentCheckLineItemGuid = documentCheckLineItemGuid,
                          });

 

                    // Refreshes this batch's Rest in viewModel so the next lookup and cap see the
                    // reduced stock.
                    viewModel.LoadItem(a.ProductBatchGuid);
                    // The loop ends once every row's placed total reaches its sheet quantity.
                    isProcess = items.Any(w => w.SalesQuantity - w.OutQuantityTotal > 0);
                }
            }

        }

        /// <summary>
        /// Follows the CreateCheques flow, but batches flagged ShouldScanProductLabel are placed
        /// one unit at a time with a stored label. A cheque also rolls over once it holds more than
        /// 300 lines.
        /// </summary>
        public void CreateCheques3()
        {
            MSExcellReader excellReader = new MSExcellReader(settings.XlsxFileFullName);

            DataTable dataTable = excellReader.ReadFromXlsx(0);
            View.ProductBatchRest.MainFormViewModel viewModel = new View.ProductBatchRest.MainFormViewModel(null);
            viewModel.LoadItems();

            List<ChequeImportLineItem> items = new List<ChequeImportLineItem>();
            foreach (DataRow row in dataTable.Rows)
            {
                ChequeImportLineItem lineItem = new ChequeImportLineItem();
                lineItem.ProductBatchSapCode = row["مدیریت**سريال کالا از سيستم جامع"].ToString();
                lineItem.SalesQuantity = int.Parse(row["تعداد"].ToString());
                lineItem.OutQuantityTotal = 0;
                lineItem.PriceSales = decimal.Parse(row["مبلغ کل"].ToString());
                items.Add(lineItem);
            }
            var excells = items.GroupBy(g => g.ProductBatchSapCode).Select(s => new { ProductBatchSapCode = s.Key, SalesQuantity = s.Sum(ss => ss.SalesQuantity) }).ToList();
            StringBuilder strErrors = new StringBuilder();
            foreach (var item in excells)
            {
                decimal rest = viewModel.Items.Where(w => w.ProductBatchSapCode == item.ProductBatchSapCode).Sum(s => s.Rest);
                if (item.SalesQuantity > rest)
                {
                    strErrors.AppendLine("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                }
            }
            if(strErrors.Length > 0)
            {
                throw new Exception(strErrors.ToString());
            }

            using (SqlConnection connection = GetConnection())
            {
                chequeViewModel = new ChequeDetailViewModel(null);
                chequeViewModel.AddNew(false, "", null, null);

                Random r = new Random();
                var r2 = new Random();
                bool isProcess = true;

                while (isProcess)
                {
                    items = items.Where(w => w.SalesQuantity - w.OutQuantityTotal > 0).ToList();
                    int maxItemCount = items.Count();
                    int g = r.Next(0, maxItemCount);
                    var item = items[g];
                    chequeViewModel.LoadItems();
                 

                    // The check runs before adding, so a cheque at exactly 300 lines still gets
                    // one more line. It reaches 301 lines before the next pass replaces it.
                    if(chequeViewModel.Items.Sum(s=>s.TotalSales) >= settings.CheckTotalLimit ||
                        chequeViewModel.Items.Count > 300)
                    {
                        chequeViewModel.Delayed();
                        chequeViewModel = new ChequeDetailViewModel(null);
                        chequeViewModel.AddNew(false, "", null, null);
                    }
                    ProductBatchRestModel a = viewModel.Items.FirstOrDefault(f => f.ProductBatchSapCode == item.ProductBatchSapCode && f.Rest >= 1);

                    if (a == null)
                    {
                        throw new Exception("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                    }
                    int rowCount = item.SalesQuantity - item.OutQuantityTotal;

                    // With 10 units left, v is 1 to 9; with 1 left, it is 1.
                    int v = r2.Next(1, rowCount);
                    decimal? priceSales = item.PriceSales;
                    priceSales = priceSales / item.SalesQuantity;


                    // Stays empty unless a label is found for a label-scanned batch.
                    string productLabel = "";


               

                    // On the label path this is replaced by the query result, which is null when
                    // no row matches. On the other path this empty instance is never used, because
                    // the later link update also checks ShouldScanProductLabel.
                    DocumentInboundDeliveryLineItemProductLabel documentInboundDeliveryLineItemProductLabel = new DocumentInboundDeliveryLineItemProductLabel();
                    if (a.ShouldScanProductLabel)
                    {
                        // Label-scanned stock goes one unit per line, so no rule or Rest cap is
                        // applied here; a already has a Rest of at least 1.
                        v = 1;
                        // Picks one label of this batch whose Sale is 0 or null and that matches
                        // the CreatedBy filter. With no match, the line is still added with an
                        // empty label.
                        documentInboundDeliveryLineItemProductLabel = connection.Query<DocumentInboundDeliveryLineItemProductLabel>("select top 1 * from DocumentInboundDeliveryLineItemProductLabel where ProductBatchGuid = @ProductBatchGuid and IsNull(Sale,0) = 0  and CreatedBy <> '00000000-0000-0000-0000-000000000000'   ",
                              new
                              {
                                  ProductBatchGuid = a.ProductBatchGuid
                              }).FirstOrDefault();

                        if(documentInboundDeliveryLineItemProductLabel!=null)
                        {
                            productLabel = documentInboundDeliveryLineItemProductLabel.ProductLabel;
                        }
                    }
                    else
                    {
                        ChequImportRule rule = settings.Rules.FirstOrDefault(f=>f.PriceFrom <= priceSales && f.PriceTo >= priceSales );
                        // The redraw condition is the same as in CreateCheques: v must exceed both
                        // band limits.
                        if(rule != null &&rule.QuantityMax < v && rule.QuantityMin < v)
                        {
                            v = r2.Next(rule.QuantityMin, rule.QuantityMax);
                        }
       
                        if (v > a.Rest)
                        {
                            v = (int)a.Rest;
                        }
                    }

                   

         

            

                    // The label text, which may be empty, is passed with the line.
                    Guid documentCheckLineItemGuid = chequeViewModel.AddItem(a.ProductBatchGuid,a.ProductUnitInfoGuid,v, productLabel    );
                    item.OutQuantityTotal += v;

                    // Links the chosen label row to the new line and marks it scanned. When no
                    // label was found, nothing is linked.
                    if (a.ShouldScanProductLabel && documentInboundDeliveryLineItemProductLabel !=null)
                    {
                        connection.Execute("UPDATE DocumentCheckLineItemProductLabel SET DocumentCheckLineItemGuid = @DocumentCheckLineItemGuid ,  Scan = 1  WHERE DocumentInboundDeliveryLineItemProductLabelGuid = @DocumentInboundDeliveryLineItemProductLabelGuid   ",
                                new
                                {
                                    DocumentInboundDeliveryLineItemProductLabelGuid = documentInboundDeliveryLineItemProductLabel.DocumentInboundDeliveryLineItemProductLabelGuid,
                                    DocumentCheckLineItemGuid = documentCheckLineItemGuid,
                                });
                  

                    }

                    // The profit columns are written exactly as in CreateCheques.
                    connection.Execute("UPDATE DocumentCheckLineItem SET UnitProfit = @UnitProfit ,Profit=  (@UnitProfit * Quantity),TotalProfit = (@UnitProfit * QuantityTotal)  WHERE DocumentCheckLineItemGuid=  @DocumentCheckLineItemGuid ",
                          new
                          {
                              UnitProfit = priceSales,
                              DocumentCheckLineItemGuid = documentCheckLineItemGuid,
                          });

 

                    viewModel.LoadItem(a.ProductBatchGuid);
                    isProcess = items.Any(w => w.SalesQuantity - w.OutQuantityTotal > 0);
                }
            }

        }

        /// <summary>
        /// A variant of CreateCheques3 that rolls over at 300 lines and applies price rules
        /// whenever the drawn quantity falls outside a band's limits. It also marks each linked
        /// label as sold.
        /// </summary>
        public void CreateChequesWithProductLabel()
        {
            MSExcellReader excellReader = new MSExcellReader(settings.XlsxFileFullName);

            DataTable dataTable = excellReader.ReadFromXlsx(0);
            View.ProductBatchRest.MainFormViewModel viewModel = new View.ProductBatchRest.MainFormViewModel(null);
            viewModel.LoadItems();

            List<ChequeImportLineItem> items = new List<ChequeImportLineItem>();
            foreach (DataRow row in dataTable.Rows)
            {
                ChequeImportLineItem lineItem = new ChequeImportLineItem();
                lineItem.ProductBatchSapCode = row["مدیریت**سريال کالا از سيستم جامع"].ToString();
                lineItem.SalesQuantity = int.Parse(row["تعداد"].ToString());
                lineItem.OutQuantityTotal = 0;
                lineItem.PriceSales = decimal.Parse(row["مبلغ کل"].ToString());
                items.Add(lineItem);
            }
            var excells = items.GroupBy(g => g.ProductBatchSapCode).Select(s => new { ProductBatchSapCode = s.Key, SalesQuantity = s.Sum(ss => ss.SalesQuantity) }).ToList();
            StringBuilder strErrors = new StringBuilder();
            foreach (var item in excells)
            {
                decimal rest = viewModel.Items.Where(w => w.ProductBatchSapCode == item.ProductBatchSapCode).Sum(s => s.Rest);
                if (item.SalesQuantity > rest)
                {
                    strErrors.AppendLine("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                }
            }
            if(strErrors.Length > 0)
            {
                throw new Exception(strErrors.ToString());
            }

            using (SqlConnection connection = GetConnection())
            {
                chequeViewModel = new ChequeDetailViewModel(null);
                chequeViewModel.AddNew(false, "", null, null);

                Random r = new Random();
                var r2 = new Random();
                bool isProcess = true;

                while (isProcess)
                {
                    items = items.Where(w => w.SalesQuantity - w.OutQuantityTotal > 0).ToList();
                    int maxItemCount = items.Count();
                    int g = r.Next(0, maxItemCount);
                    var item = items[g];
                    chequeViewModel.LoadItems();
                 

                    // Replacing the cheque at 300 or more lines, before adding, keeps each cheque
                    // at 300 lines or fewer.
                    if( chequeViewModel.Items.Sum(s=>s.TotalSales) >= settings.CheckTotalLimit ||
                        chequeViewModel.Items.Count >= 300)
                    {
                        chequeViewModel.Delayed();
                        chequeViewModel = new ChequeDetailViewModel(null);
                        chequeViewModel.AddNew(false, "", null, null);
                    }
                    ProductBatchRestModel a = viewModel.Items.FirstOrDefault(f => f.ProductBatchSapCode == item.ProductBatchSapCode && f.Rest >= 1);

                    if (a == null)
                    {
                        throw new Exception("مانده کافی نمی باشد. کد سجام" + item.ProductBatchSapCode);
                    }
                   


                    decimal? priceSales = item.PriceSales;
                    priceSales = priceSales / item.SalesQuantity;


                    string productLabel = "";
                 

                    DocumentInboundDeliveryLineItemProductLabel documentInboundDeliveryLineItemProductLabel = new DocumentInboundDeliveryLineItemProductLabel();
                    // v is assigned on both branches below.
                    int v;
                    if (a.ShouldScanProductLabel)
                    {
                        v = 1;
                        // Keeps a label line within the batch's Rest.
                        if (v > a.Rest)
                        {
                            v = (int)a.Rest;
                        }
                        documentInboundDeliveryLineItemProductLabel = connection.Query<DocumentInboundDeliveryLineItemProductLabel>("select top 1 * from DocumentInboundDeliveryLineItemProductLabel where ProductBatchGuid = @ProductBatchGuid and IsNull(Sale,0) = 0  and CreatedBy <> '00000000-0000-0000-0000-000000000000'   ",
                              new
                              {
                                  ProductBatchGuid = a.ProductBatchGuid
                              }).FirstOrDefault();

                        if (documentInboundDeliveryLineItemProductLabel != null)
                        {
                            productLabel = documentInboundDeliveryLineItemProductLabel.ProductLabel;
                        }
                    }
                    else
                    {
                        // The quantity of this row still to place; the draw below excludes this
                        // value unless it is 1.
                        int rowCount = item.SalesQuantity - item.OutQuantityTotal;

                        v = r2.Next(1, rowCount);
                        ChequImportRule rule = settings.Rules.FirstOrDefault(f=>f.PriceFrom <= priceSales && f.PriceTo >= priceSales );
                        if(rule != null)
                        {
                            // v is redrawn when it lies outside the band. For example, with a band
                            // of 2 to 5, v = 7 or v = 1 is redrawn by Next(2, 5), giving 2, 3 or
                            // 4. Next never returns QuantityMax itself, returns QuantityMin when
                            // the two are equal, and throws if QuantityMin exceeds QuantityMax.
                            if( rule.QuantityMax < v ||  rule.QuantityMin > v)
                            {
                                v = r2.Next(rule.QuantityMin, rule.QuantityMax);
                            }
                        }


                        // The cap at Rest applies after the rule, so it can take the result below
                        // QuantityMin.
                        if (v > a.Rest)
                        {
                            v = (int)a.Rest;
                        }
                    }

                    int quantity = v;
                    Guid documentCheckLineItemGuid = chequeViewModel.AddItem(a.ProductBatchGuid,a.ProductUnitInfoGuid,quantity, productLabel    );
                    // The label link is written only for label-scanned batches where a label row
                    // was actually found.
                    if (a.ShouldScanProductLabel && documentInboundDeliveryLineItemProductLabel != null)
                    {
                        // Sale is set to 1 along with the link, as for any label sold with a line.
                        connection.Execute("UPDATE DocumentCheckLineItemProductLabel SET DocumentCheckLineItemGuid = @DocumentCheckLineItemGuid ,  Scan = 1, Sale = 1   WHERE DocumentInboundDeliveryLineItemProductLabelGuid = @DocumentInboundDeliveryLineItemProductLabelGuid   ",
                                new
                                {
                                    DocumentInboundDeliveryLineItemProductLabelGuid = documentInboundDeliveryLineItemProductLabel.DocumentInboundDeliveryLineItemProductLabelGuid,
                                    DocumentCheckLineItemGuid = documentCheckLineItemGuid,
                                });


                    }
                    // The row's placed total is updated after the label link, and the next filter
                    // pass uses it to decide whether the row stays in play.
                    item.OutQuantityTotal += quantity;
                    connection.Execute("UPDATE DocumentCheckLineItem SET UnitProfit = @UnitProfit ,Profit=  (@UnitProfit * Quantity),TotalProfit = (@UnitProfit * QuantityTotal)  WHERE DocumentCheckLineItemGuid=  @DocumentCheckLineItemGuid ",
                           new
                           {
                               UnitProfit = priceSales,
                               DocumentCheckLineItemGuid = documentCheckLineItemGuid,
                           });





                    // Refreshes this batch's Rest so later picks of the same code see the reduced
                    // stock.
                    viewModel.LoadItem(a.ProductBatchGuid);
                    isProcess = items.Any(w => w.SalesQuantity - w.OutQuantityTotal > 0);
                }
            }

        }

      
        /// <summary>
        /// Each call returns a new, unopened connection built from AppSettings.ConnectionString,
        /// and the caller owns and disposes it. NoInlining keeps the JIT from inlining this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SqlConnection GetConnection()
        {
            return new SqlConnection(AppSettings.ConnectionString);
        }
    }
}
