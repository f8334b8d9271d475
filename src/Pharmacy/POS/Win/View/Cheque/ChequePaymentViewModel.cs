/*
 * Loads, saves and finalizes the payment of one cheque, keyed by DocumentCheckGuid, through Dapper
 * calls on a fresh connection from GetConnection per method. The constructor creates a blank
 * ChequePayment holding only the guid, and LoadModel replaces it with the stored
 * DocumentCheckPayment row. After the cashier edits the split, it is written by stored procedures
 * with cash stored net of change. Further steps record the fiscal (OFD) sign data, report the sale
 * to the cashback service, and clear or restore EndChequeTime. CancelPayment deletes the whole
 * cheque. A non-empty IsSendedToOfdBefore result serves as the marker of an earlier OFD send:
 * WriteEndTimeBack acts only when it is present, CancelPayment only when it is absent.
 */
using Dapper;
using DevExpress.Utils;
using Newtonsoft.Json;
using Pharmacy.POS.Win.Manager;
using Pharmacy.POS.Win.Models;
using Pharmacy.POS.Win.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ChequePaymentViewModel : BaseViewModel
    {
        private ChequePayment _model;

        /// <summary>
        /// Until LoadModel runs, Total is 0, so any ATM or CashBack entered is clamped to 0.
        /// </summary>
        public ChequePaymentViewModel(Guid documentCheckGuid, ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Model = new ChequePayment();
            Model.DocumentCheckGuid = documentCheckGuid;
            
            
        }

        public ChequePayment Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }


        /// <summary>
        /// Replaces the Model instance rather than updating it, so values entered earlier are
        /// discarded; the "Model" notification lets bindings switch to the new instance.
        /// </summary>
        public void LoadModel(Guid documentCheckGuid)
        {
            using (var connection = GetConnection())
            {
                using (var session = GetConnection())
                {
                    Model = (session.Query<ChequePayment>("SELECT * FROM DocumentCheckPayment WHERE DocumentCheckGuid = @DocumentCheckGuid", new { DocumentCheckGuid = documentCheckGuid })).FirstOrDefault();
                  
                    // No stored payment row for the guid is treated as an error rather than
                    // leaving a null Model.
                    if (Model == null)
                    {
                        throw new Exception("Can't find payment model for the check");
                    }

                    RaisePropertyChanged("Model");
                    
                }
            }
        }


        /// <summary>
        /// Saves the split, recording cash as Cash minus Change so that only the money kept counts.
        /// Example: Total 100, Cash 120 gives Change 20 and CashTran 100.
        /// </summary>
        internal void CanPayment()
        {
            
            using (var session = GetConnection())
            {
                session.Query("UpdateDocumentCheckPaymentByGuid", new
                {
                    DocumentCheckGuid = Model.DocumentCheckGuid,
                    CashierName = SessionManager.CurrentUser.UserName,
                    CardTran = Model.ATM,
                    CashTran = Model.Cash-Model.Change,  // minus change
                    Note = Model.Note

                });

            }
        }



        /// <summary>
        /// Returns null when the procedure yields no row.
        /// </summary>
        internal Models.CashBackDBModel GetCashBack(Guid documentCheckGuid)
        {
            using (var session = GetConnection())
            {
                return session.Query<CashBackDBModel>("EXEC GetCashbackByDocumentCheckGuid @DocumentCheckGuid ", new { DocumentCheckGuid = documentCheckGuid }).FirstOrDefault();
            }
        }



        /// <summary>
        /// Picks the stored procedure by whether cashback is used; only the cashback variant
        /// receives the CashBack amount. Both variants record cash net of change, as CanPayment
        /// does.
        /// </summary>
        internal void DoPaymentATMPaymentType(DocumentCheckPaymentType CashlessPaymentType)
        {
            if(Model.CashBack > 0)
            {
                using (var session = GetConnection())
                {
                    session.Query("UpdateDocumentCheckPaymentByGuidWithCashBackAndCashlessPayment", new
                    {
                        DocumentCheckGuid = Model.DocumentCheckGuid,
                        CashierName = SessionManager.CurrentUser.UserName,
                        CardTran = Model.ATM,
                        CashTran = Model.Cash - Model.Change,  // minus change
                        DocumentCheckPaymentType = CashlessPaymentType,
                        Note = Model.Note,
                        CashBack = Model.CashBack
                       
                    });

                }
            }
            else
            {
                using (var session = GetConnection())
                {
                    session.Query("UpdateDocumentCheckPaymentByGuidWithCashlessPayment", new
                    {
                        DocumentCheckGuid = Model.DocumentCheckGuid,
                        CashierName = SessionManager.CurrentUser.UserName,
                        CardTran = Model.ATM,
                        CashTran = Model.Cash - Model.Change,  // minus change
                        DocumentCheckPaymentType = CashlessPaymentType,
                        Note = Model.Note,
                        

                    });

                }
            }

        }


        /// <summary>
        /// Clears the cheque's end time; WriteEndTimeBack sets it again from the database server
        /// clock.
        /// </summary>
        internal void RemoveCheckEndTime()
        {
            using (var session = GetConnection())
            {
                session.Execute("UPDATE DocumentCheck SET EndChequeTime = NULL WHERE DocumentCheckGuid = @DocumentCheckGuid", new { DocumentCheckGuid = Model.DocumentCheckGuid });

            }
        }

    

        internal void OFDSignPayment(OFD.CashApp.Logics.Models.JsonRpc.Response.ResponseResult result, int ofdShiftNumber)
        {
             System.Globalization.CultureInfo cultures = System.Globalization.CultureInfo.InvariantCulture;
             // The OFD timestamp must match this exact format, otherwise ParseExact throws before
             // anything is written.
             DateTime receiptTimeStamp = DateTime.ParseExact(result.DateTime, "dd.MM.yyyy HH:mm:ss", cultures);

            using (var session = GetConnection())
            {
                    // The receipt code stored is the terminal id directly followed by the fiscal
                    // sign.
                    session.Query("UpdateOFDSignByGuid", new
                    {
                        CashierName = SessionManager.CurrentUser.UserName,
                        DocumentCheckGuid = this.Model.DocumentCheckGuid,
                        POSSerialNumber = result.TerminalID,
                        ReceiptNumber = result.ReceiptSeq,
                        ReceiptTimeStamp = receiptTimeStamp,
                        FiscalSign = result.FiscalSign,
                        AppletVersion = result.AppletVersion,
                        OFDReceiptURL = result.QRCodeURL,
                        OFDReceiptCode = result.TerminalID + result.FiscalSign,
                        ShiftNumber = ofdShiftNumber

                    });
             }
        }

      


        public void LoadModel()
        {
            LoadModel(Model.DocumentCheckGuid);
        }

        internal string IsSendedToOfdBefore()
        {
            using (var session = GetConnection())
            {
                // Yields null when no row comes back; callers treat any non-empty string as
                // "already sent".
                return session.Query<string>("EXEC IsSendedToOfdBefore @DocumentCheckGuid", new { DocumentCheckGuid = Model.DocumentCheckGuid }).FirstOrDefault();
            }
        }

        internal int GetReceiptSeq()
        {
            using (var session = GetConnection())
            {
                // Returns 0 when the procedure yields no row, because FirstOrDefault on int gives
                // the default.
                return session.Query<int>("EXEC GetReceiptSeq @DocumentCheckGuid", new { DocumentCheckGuid = Model.DocumentCheckGuid }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Re-checks that the split covers Total. Since Change absorbs any overpayment, only an
        /// underpayment fails. Example: Total 100, ATM 30, Cash 50 gives Change 0 and a paid sum of
        /// 80, so it throws; Cash 120 gives Change 50 and a paid sum of 100, so it passes. Both
        /// sides are rounded to 2 places, and a difference up to 0.001 is tolerated.
        /// </summary>
        internal void CheckAgainForTotal()
        {
            decimal Total = Math.Round(Model.Total, 2, MidpointRounding.AwayFromZero);
            decimal PaidTotal = Math.Round(Model.Cash + Model.ATM + Model.CashBack - Model.Change, 2, MidpointRounding.AwayFromZero);
            
            if (Math.Abs(Total - PaidTotal) > 0.001m)
            {
                throw new Exception(string.Format("Итоговая сумма {0} изменилось после открытия формы. Можно обновить цен или перепровести чек.\n Просим оповестить этом администратора!!!", PaidTotal, Total));
            }
            

        }

        internal string GetProductSapCode(Guid documentCheckLineItemGuid)
        {
            using (var session = GetConnection())
            {
                return session.Query<string>("EXEC GetProductSapCode @DocumentCheckLineItemGuid", new { DocumentCheckLineItemGuid = documentCheckLineItemGuid }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a cheque request for the cashback service. It adds cash net of change, cashback,
        /// and the terminal amount labelled by payment type. A terminal amount under any type other
        /// than the four listed is left out of PaymentMethods.
        /// </summary>
        internal void SendToCashBackSystem(ChequeDetailViewModel chqueViewModel, string QRCodeURL, Guid cashBackUserId, DocumentCheckPaymentType documentCheckPaymentType)
        {

            var localCashBackService = new GrandCashManager();
            var ll = new List<PaymentMethod>();
            if (Model.Cash > 0)
            {
                ll.Add(new PaymentMethod { Amount = Model.Cash - Model.Change, Type = "Cash" });
            }

            if (Model.CashBack >0)
            {
                ll.Add(new PaymentMethod { Amount = Model.CashBack, Type = "CashBack" });
            }

            if (Model.ATM > 0)
            {
                if (documentCheckPaymentType == DocumentCheckPaymentType.Cashless)
                {
                    ll.Add(new PaymentMethod { Amount = Model.ATM, Type = "Terminal" });
                }
                else if (documentCheckPaymentType == DocumentCheckPaymentType.ClickPass || documentCheckPaymentType == DocumentCheckPaymentType.PaymeGo || documentCheckPaymentType == DocumentCheckPaymentType.Uzum)
                {
                    ll.Add(new PaymentMethod { Amount = Model.ATM, Type = "Humo" });
                }
            }


            var listItems = new List<CartItem>();
            // Each line item is sent without discount, and its product id comes from a separate
            // database query per item.
            foreach(var row in chqueViewModel.Items)
            {
                var newLine = new CartItem();
                newLine.IsDiscount = false;
                newLine.DiscountPercentage = 0;
                newLine.Count = row.Quantity;
                newLine.Price = row.PriceSales;
                newLine.ProductId = GetProductSapCode(row.DocumentCheckLineItemGuid);
                listItems.Add(newLine);
            }
            // TotalAmount is the payment Total, not the sum of the listed payment methods.
            var cehqueRequestModel = new CreateChequeRequsteModel { BranchId = chqueViewModel.Model.ShopSapCode, CheckId = chqueViewModel.Model.DocumentCheckGuid.ToString(), OfdLink = QRCodeURL, UserId = cashBackUserId.ToString(), TotalAmount = Model.Total , PaymentMethods = ll, CartItems = listItems };
            localCashBackService.CreateCheque(cehqueRequestModel);
        }



        internal void WriteEndTimeBack()
        {
            // The end time is restored only for a cheque that has already been sent to OFD.
            if(!String.IsNullOrEmpty(IsSendedToOfdBefore()))
            using (var session = GetConnection())
            {
                session.Execute("UPDATE DocumentCheck SET EndChequeTime = GETDATE() WHERE DocumentCheckGuid = @DocumentCheckGuid", new { DocumentCheckGuid = Model.DocumentCheckGuid });

            }
        }
     
        internal void CancelPayment()
        {
            // Deletion runs only for a cheque never sent to OFD. Serial numbers, line items and
            // the payment row are removed before the DocumentCheck row they belong to, all in one
            // batch.
            if (String.IsNullOrEmpty(IsSendedToOfdBefore()))
                using (var session = GetConnection())
                {
                    session.Execute("DELETE DocumentCheckLineItemSerialNumber FROM     DocumentCheckLineItemSerialNumber INNER JOIN DocumentCheckLineItem ON DocumentCheckLineItemSerialNumber.DocumentCheckLineItemGuid = DocumentCheckLineItem.DocumentCheckLineItemGuid WHERE DocumentCheckLineItem.DocumentCheckGuid = @DocumentCheckGuid; " +
                        "DELETE FROM DocumentCheckLineItem WHERE DocumentCheckGuid = @DocumentCheckGuid; " +
                        "DELETE FROM DocumentCheckPayment WHERE DocumentCheckGuid = @DocumentCheckGuid; " +
                        "DELETE FROM DocumentCheck WHERE DocumentCheckGuid = @DocumentCheckGuid ", new { DocumentCheckGuid = Model.DocumentCheckGuid });

                }
        }


    }
}
