/*
 * Keeps one cash shift record and its payment rows in sync with the SQL database through Dapper,
 * and reports changes through RaisePropertyChanged. LoadModel picks the highest-numbered shift and
 * creates a first one through OpenShift when the table is empty. LoadItems reads payments for
 * Model's guid, so Model must be loaded first. OpenShift and CloseShift insert or update the shift
 * using SessionManager values. CheckRegisteredTXIDs finds checks of the current shift that have a
 * TXID but no receipt data, registers each with the fiscal module, stores the response and throws
 * if any such check is left.
 */
using Dapper;
using NLog;
using OFD.CashApp.Logics.Models.JsonRpc.Shift;
using System;
using System.Printing;
using System.Collections.Generic;
using Pharmacy.POS.Win.Manager.Documents;
using Pharmacy.POS.Win.Properties;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace Pharmacy.POS.Win.View.CashShift
{
    /// <summary>
    /// Кассовая смена
    /// </summary>
    public class CashShiftDetailViewModel : BaseViewModel,
        IDetailViewModel<DocumentShift, DocumentShiftPayment>
    {
        /// <summary>
        /// Current shift. LoadModel, OpenShift and LoadCurrentShift replace it as a whole, and
        /// every query and update here reads its guid.
        /// </summary>
        public DocumentShift Model { get; set; }
        public List<DocumentShiftPayment> Items { get; set; }


        /// <summary>
        /// Reads Model directly, so it needs a non-null Model; it is true as soon as EndTime has a
        /// value.
        /// </summary>
        public bool IsShiftClosed
        {
            get
            {
                return Model.EndTime.HasValue;
            }
        }
        /// <summary>
        /// Starts with an empty list and a blank DocumentShift so bindings see non-null values
        /// before LoadModel and LoadItems run.
        /// </summary>
        public CashShiftDetailViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Items = new List<DocumentShiftPayment>();
            Model = new DocumentShift();
        }

        /// <summary>
        /// Payments are not added through this view model; any call throws NotSupportedException.
        /// </summary>
        public void AddItem(DocumentShiftPayment item)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Deleting is likewise refused with NotSupportedException.
        /// </summary>
        public void Delete()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Replaces Items with all payment rows whose DocumentShiftGuid equals Model's; open and
        /// closed shifts are queried the same way.
        /// </summary>
        public void LoadItems()
        {
            using (var conn = GetConnection())
            {
                if (Model.EndTime.HasValue)
                {
                    Items = conn.Query<DocumentShiftPayment>(@"
SELECT * 
FROM [dbo].[DocumentShiftPayment] 
WHERE  DocumentShiftGuid=@DocumentShiftGuid
", new { DocumentShiftGuid = Model.DocumentShiftGuid }).ToList();
                }
                else
                {
                    Items = conn.Query<DocumentShiftPayment>(@"
SELECT * 
FROM [dbo].[DocumentShiftPayment] 
WHERE  DocumentShiftGuid=@DocumentShiftGuid
", new { DocumentShiftGuid = Model.DocumentShiftGuid }).ToList();
                }
               
               
                // Items is a plain auto-property, so bound views only see the new list through
                // this notification.
                RaisePropertyChanged("Items");
            }

        }
        /// <summary>
        /// Takes the newest shift by Number whether it is open or closed. On an empty table it
        /// opens a shift with an empty note and zero cash, then calls itself again to read the
        /// inserted row back as stored.
        /// </summary>
        public void LoadModel()
        {
            using (var conn = GetConnection())
            {
                Model = conn.Query<DocumentShift>(@"
SELECT TOP 1 * 
FROM [dbo].[DocumentShift] 
ORDER BY Number Desc").FirstOrDefault();
                if (Model == null)
                {

                    // Model is null here, so OpenShift skips its open-shift check and always
                    // inserts.
                    OpenShift("", 0);

                    LoadModel();
                }

               
                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// Проверить асинхронные состояния оплаты и регистрации через ОФД
        /// </summary>
        /// <param name="shiftResponseResult">Ответ от кассы 2</param>
        internal void CheckRegisteredTXIDs(ShiftResponseResult shiftResponseResult)
        {
            // Dapper sends a null start as a database null, the >= comparison then matches no row,
            // and the method returns early.
            DateTime? shiftStart = shiftResponseResult.OpenTimeDateTime;
            // Written into IsApproved on every check updated below.
            var shiftNumber = shiftResponseResult.Number;
            // Находим все чеки смены, у которых еще нет номера прошивки чека 1 и 2
            List<CheckGuidAndTXIDDTO> registeredTXIDs = new List<CheckGuidAndTXIDDTO>();
            using (var conn = GetConnection())
            {
                // Selects checks whose contract was created at or after the shift opened, with a
                // positive TXID, one fixed status, and empty ReceiptSeq, TerminalID and FIMURL.
                registeredTXIDs = conn.Query<CheckGuidAndTXIDDTO>(@"
SELECT DC.DocumentCheckGuid, DC.TXID
FROM	
	         DocumentCheck DC INNER JOIN 
             DocumentContract DCONTRACT ON DC.DocumentContractGuid = DCONTRACT.DocumentContractGuid
             WHERE
	         DCONTRACT.CreatedOn >= @ShiftStarDateTime
             AND 
             DC.TXID > 0
			 AND
			 DC.DocumentStatusGuid ='a1c20a83-bdbe-4062-be35-c85d6c63d048'
             AND
             (DC.ReceiptSeq IS NULL OR DC.ReceiptSeq='')
             AND
             (DC.TerminalID IS NULL OR DC.TerminalID=N'')
			 AND 
			 (DC.FIMURL IS NULL OR DC.FIMURL=N'')
", new { ShiftStarDateTime = shiftStart }).ToList();

            }

            
            // With nothing to register the method returns without the verification query.
            if (registeredTXIDs.Count > 0)
            {
                // One client instance serves every check in the loop.
                var ofdcomunication = new Manager.OFDServiceSimCard4("http://localhost:8088");
                foreach (var checkDTO in registeredTXIDs)
                {
                    //Сообщаем в ОФД что произошла оплата от клиента
                    var response = ofdcomunication.RegisterReceipt(checkDTO.TXID);

                    // The module returns time as "yyyy-MM-ddHH:mm:ss" (as OFDManager4 reads it). It
                    // is rewritten as "dd.MM.yyyy HH:mm:ss" on the response and parsed back into a
                    // DateTime for storage.
                    response.DateTime = DateTime.ParseExact(response.DateTime, "yyyy-MM-ddHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).ToString("dd.MM.yyyy HH:mm:ss");

                    var bufferDoubleTime = DateTime.ParseExact(response.DateTime, "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    // Each check gets its own connection and its own UPDATE, so checks finished
                    // before an exception keep their new data.
                    using (var conn = GetConnection())
                    {

                     
                        // Sets a different fixed status, which takes the row out of the selection
                        // above. HardwareGuid joins the two strings, for example TerminalID "T1"
                        // and FiscalSign "F9" give "T1F9".
                        conn.Query(@"
                UPDATE [dbo].[DocumentCheck]
                     SET [ModifiedBy] = @ModifiedBy
                        ,[ModifiedOn] = GetUTCDate() 
                        ,[TerminalID] = @TerminalID
                        ,[ReceiptSeq] = @ReceiptSeq
                        ,[DateTime] = @DateTime
                        ,[FiscalSign] = @FiscalSign
                        ,[AppletVersion] = @AppletVersion
                        ,[FIMURL] = @QRCodeURL
                        ,[HardwareGuid] = @HardwareGuid
                        ,[IsApproved] = @Approved
                        ,[DocumentStatusGuid]='891F97FD-E6A9-429E-B439-8506701AB584' 
                        
                   WHERE DocumentCheckGuid = @DocumentCheckGuid
", new
                        {
                            ModifiedBy = SessionManager.CurrentUser.UserName,
                            DocumentCheckGuid = checkDTO.DocumentCheckGuid,
                            @TerminalID = response.TerminalID,
                            @ReceiptSeq = response.ReceiptSeq,
                            @DateTime = bufferDoubleTime,
                            @FiscalSign = response.FiscalSign,
                            @AppletVersion = response.AppletVersion,
                            @QRCodeURL = response.QRCodeURL,
                            HardwareGuid = response.TerminalID + response.FiscalSign,
                            Approved=shiftNumber
                        });
                    }
                }
            }
            else
            {
                return;
            }

            using (var conn = GetConnection())
            {
                // Runs the same selection again; any check that still matches causes
                // FinishDocumentError.
                registeredTXIDs = conn.Query<CheckGuidAndTXIDDTO>(@"
SELECT DC.DocumentCheckGuid, DC.TXID
FROM	
	         DocumentCheck DC INNER JOIN 
             DocumentContract DCONTRACT ON DC.DocumentContractGuid = DCONTRACT.DocumentContractGuid
             WHERE
	         DCONTRACT.CreatedOn >= @ShiftStarDateTime
             AND 
             DC.TXID > 0
			 AND
			 DC.DocumentStatusGuid ='a1c20a83-bdbe-4062-be35-c85d6c63d048'
             AND
             (DC.ReceiptSeq IS NULL OR DC.ReceiptSeq='')
             AND
             (DC.TerminalID IS NULL OR DC.TerminalID=N'')
			 AND 
			 (DC.FIMURL IS NULL OR DC.FIMURL=N'')
", new { ShiftStarDateTime = shiftStart }).ToList();
            }
            if (registeredTXIDs.Count > 0)
            {

                throw new Exception(Resources.FinishDocumentError);
            }


        }

        /// <summary>
        /// Holds the two selected columns, which Dapper maps by column name.
        /// </summary>
        private class CheckGuidAndTXIDDTO
        {
            public Guid DocumentCheckGuid { get; set; }
            public int TXID  { get; set; }
        }

        /// <summary>
        /// Takes the newest shift with no EndTime; when there is none, Model becomes null.
        /// </summary>
        private void LoadCurrentShift()
        {
            using (var conn = GetConnection())
            {
                Model = conn.Query<DocumentShift>(@"
SELECT TOP 1 * 
FROM [dbo].[DocumentShift] 
WHERE EndTime IS NULL
ORDER BY Number Desc").FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds a new shift from SessionManager values and inserts it. CreatedOn comes from
        /// GETUTCDATE(), and ModifiedBy, ModifiedOn and EndAmountInCash go in as they stand on the
        /// fresh DocumentShift.
        /// </summary>
        public void OpenShift(string note, decimal beginAmountInCash)
        {
            // A null or closed Model lets a new shift open; only a held shift without EndTime
            // blocks it.
            if (Model != null)
            {

                if (!Model.EndTime.HasValue)
                {
                    throw new Exception(Resources.LastShiftNotClose);
                }

            }




            Model = new DocumentShift();
            Model.DocumentShiftGuid = Guid.NewGuid();
            Model.BeginAmountInCash = beginAmountInCash;
            Model.BusinessPartnerGuid = SessionManager.Organization.BusinessPartnerGuid;
            Model.ShopSapCode = SessionManager.Organization.SapCode;
            Model.CashierName = SessionManager.CurrentUser.UserName;
            Model.CashNumber = SessionManager.CashNumber;
            Model.CreatedBy = SessionManager.CurrentUser.UserName;
            Model.Note = note;



            using (var conn = GetConnection())
            {
                // Dapper binds each @parameter to the Model property of the same name.
                conn.Query(@"
INSERT INTO [dbo].[DocumentShift]
           ([DocumentShiftGuid]
           ,[BusinessPartnerGuid]
           ,[ShopSapCode]
           ,[CashierName]
           ,[CashNumber]
           ,[CreatedBy]
           ,[CreatedOn]
           ,[ModifiedBy]
           ,[ModifiedOn]
           ,[Note]
           ,[BeginAmountInCash]
           ,[EndAmountInCash])
     VALUES
           (@DocumentShiftGuid
           ,@BusinessPartnerGuid
           ,@ShopSapCode
           ,@CashierName
           ,@CashNumber
           ,@CreatedBy
           ,GETUTCDATE()
           ,@ModifiedBy
           ,@ModifiedOn
           ,@Note
           ,@BeginAmountInCash
           ,@EndAmountInCash)", Model);
            }
            }
        /// <summary>
        /// Reloads first, so it acts on the newest stored shift and not on the one held. On an
        /// empty table that reload opens a shift before closing it.
        /// </summary>
        public void CloseShift(string note, decimal endAmountInCash)
        {

            LoadModel();
            // A closed shift is rejected, and the message shows its end time.
            if (Model.EndTime.HasValue)
                throw new Exception($"{Resources.ShiftIsClosed}{Model.EndTime.Value.ToString()}");
            Model.ModifiedBy = SessionManager.CurrentUser.UserName;
            Model.EndAmountInCash = endAmountInCash;
            // The note is appended after a space, so "A" and "B" become "A B".
            Model.Note += " " + note;
            using (var conn = GetConnection())
            {
                // Writes only ModifiedBy, ModifiedOn, Note and EndAmountInCash for the row with
                // Model's guid.
                conn.Query(@"
UPDATE [dbo].[DocumentShift]
   SET [ModifiedBy] = @ModifiedBy
      ,[ModifiedOn] = GETUTCDATE()
      ,[Note] = @Note     
      ,[EndAmountInCash] = @EndAmountInCash
 WHERE DocumentShiftGuid = @DocumentShiftGuid", Model);
            
            }
        }







    }
}
