/*
 * Backs the detail screen of an insurance-policy cheque. It keeps one header object (Model) and
 * its list of lines (Items), and keeps both in step with SQL Server tables through Dapper. AddNew
 * or AddNewReturn creates the header rows and reloads Model. LoadModel, LoadItems and
 * LoadModelWithItems refill that state from the database, while AddItem, UpdateItem and Delete
 * change one line and then patch Items in place. Every line query is keyed by
 * Model.DocumentCheckGuid, so a header must be created or loaded first, and the methods raise
 * PropertyChanged for "Items" or "Model" themselves because neither setter does.
 */
using Dapper;
using Pharmacy.POS.Common;
using Pharmacy.POS.Win.View.Cheque;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    public class ChequeByInsurancePolicyDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing list for Items. It is a plain List, so adding or removing entries raises no
        /// change events of its own.
        /// </summary>
        private List<DocumentCheckLineItem> items;

        /// <summary>
        /// The setter raises no notification. The methods that reshape this list call
        /// RaisePropertyChanged("Items") themselves once they finish.
        /// </summary>
        public List<DocumentCheckLineItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// The cheque header that every query reads its DocumentCheckGuid from. It is replaced
        /// wholesale by LoadModel, AddNew and AddNewReturn.
        /// </summary>
        private DocumentCheckInsurancePolicy model;

        public DocumentCheckInsurancePolicy Model
        {
            get { return model; }
            set { model = value; }
        }


        /// <summary>
        /// Starts with an empty header and an empty list, so Model and Items are not null before a
        /// cheque is loaded. The optional ISynchronizeInvoke is passed straight to the base view
        /// model.
        /// </summary>
        public ChequeByInsurancePolicyDetailViewModel(
System.ComponentModel.ISynchronizeInvoke SynchronizeInvoke = null)
            : base(SynchronizeInvoke)
        {
            Model = new DocumentCheckInsurancePolicy();

            Items = new List<DocumentCheckLineItem>();
        }



        /// <summary>
        /// Changes the quantity of one line and stamps it with the current user's name. The WHERE
        /// clause also requires the line to belong to the current cheque (Model.DocumentCheckGuid).
        /// </summary>
        public void UpdateItem(Guid lineItemGuid, decimal quantity)
        {
            using (var sqlConnection = GetConnection())
            {
                sqlConnection.Query("update DocumentCheckLineItems set Quantity = @Quantity,LastUserName=@LastUserName where DocumentCheckLineItemGuid = @DocumentCheckLineItemGuid AND DocumentCheckSapCode=@DocumentCheckSapCode"
                        , new
                        {
                            DocumentCheckLineItemGuid = lineItemGuid
                            ,
                            Quantity = quantity
                            ,
                            LastUserName = SessionManager.CurrentUser.UserName
                            ,
                            DocumentCheckSapCode = Model.DocumentCheckGuid
                        });

                // Re-reads the line from the database so that Items shows the stored row,
                // including any columns the database or procedure derives, rather than only the
                // new quantity.
                LoadItem(lineItemGuid);
            }
        }


        /// <summary>
        /// Inserts a new line into the current cheque and returns its client-generated Guid. Most
        /// price and cost columns start at 0, ProductCost starts as an empty string, and
        /// ProductLabelOld starts empty.
        /// </summary>
        public Guid AddItem(Guid productBatchGuid, Guid productUnitInfoGuid, decimal quantity, string productLabel)
        {
            // Its return value is not used here, unlike in AddNew and AddNewReturn, where it
            // supplies the shift.
            SessionManager.CanAppContiniuWorking();

            Guid lineItemGuid = Guid.NewGuid();

            using (var sqlConnection = GetConnection())
            {
                // Caps the label at 40 characters; for example, a 55-character label is stored as
                // its first 40. A null label passes through unchanged, because null?.Length > 40
                // evaluates to false.
                if (productLabel?.Length > 40)
                { productLabel = productLabel.Substring(0, 40); }
                // PreviousUserName and LastUserName both take the current user.
                // DocumentCheckSapCode ties the line to the current cheque, and
                // BatchOperationDocType follows Model.IsReturn: ChequeReturn for a return,
                // ChequeSale otherwise.
                sqlConnection.Execute(@"INSERT INTO DocumentCheckLineItems(
                                    DocumentCheckLineItemGuid
                                    ,ProductBatchGuid
                                    ,ProductUnitInfoGuid
                                    ,PreviousUserName
                                    ,LastUserName
                                    ,IsDeleted
                                    ,Quantity
                                    ,BatchOperationDocType
                                    ,DocumentCheckSapCode
                                    ,DocumentCheckLineItemType
                                    ,DocumentCheckLineItemShopSapCode
                                    ,ProductLabel
                                ,ProductCost
                                    ,MarkupPercentage
                                    ,SalePrice
                                    ,OrderedAmount
                                    ,ProductCode
                                    ,VatPercent
                                    ,ProductLabelOld
                                    ,TotalSalesExVat
                                    )
                                    VALUES(
                                    @DocumentCheckLineItemGuid
                                    ,@ProductBatchGuid
                                    ,@ProductUnitInfoGuid
                                    ,@LastUserName
                                    ,@LastUserName
                                    ,0
                                    ,@Quantity
                                    ,@BatchOperationDocType
                                    ,@DocumentCheckSapCode
                                    ,0
                                    ,@DocumentCheckLineItemShopSapCode
                                    ,@ProductLabel
                                    ,''
                                    ,0
                                    ,0
                                    ,0
                                    ,0
                                    ,0
                                      ,@ProductLabelOld
                                    ,0
                                    )"
                        , new
                        {
                            DocumentCheckLineItemGuid = lineItemGuid
                            ,
                            ProductBatchGuid = productBatchGuid
                            ,
                            ProductUnitInfoGuid = productUnitInfoGuid
                            ,
                            LastUserName = SessionManager.CurrentUser.UserName
                            ,
                            Quantity = quantity
                            ,
                            BatchOperationDocType = (Model.IsReturn ? BatchOperationDocType.ChequeReturn : BatchOperationDocType.ChequeSale)
                            ,
                            DocumentCheckSapCode = Model.DocumentCheckGuid
                            ,
                            DocumentCheckLineItemShopSapCode = SessionManager.Organization.OranizationType
                            ,
                            ProductLabel = productLabel,
                            ProductLabelOld = ""
                        });

                // The new Guid is not yet in Items, so LoadItem appends the freshly read row to
                // the end of the list.
                LoadItem(lineItemGuid);

                return lineItemGuid;
            }
        }

        /// <summary>
        /// Deletes the current cheque's row from DocumentChecks and all of its lines from
        /// DocumentCheckLineItems. Model and Items in memory are left as they were.
        /// </summary>
        internal void DeleteCheque()
        {
            using (var sqlConnection = GetConnection())
            {
                var result = sqlConnection.Query<int>(@"DELETE FROM DocumentChecks WHERE DocumentCheckGuid =@DocumentCheckGuid;
                 DELETE FROM DocumentCheckLineItems WHERE DocumentCheckSapCode =@DocumentCheckGuid;
                 SELECT @@ROWCOUNT WHERE @@ROWCOUNT=5", new { DocumentCheckGuid = Model.DocumentCheckGuid, LastUserName = SessionManager.CurrentUser.UserName
                        }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Deletes one line, matched on both the line Guid and the current cheque, and then drops
        /// it from Items.
        /// </summary>
        public void Delete(Guid lineItemGuid)
        {
            using (var sqlConnection = GetConnection())
            {
                sqlConnection.Query("DELETE DocumentCheckLineItems WHERE DocumentCheckSapCode=@DocumentCheckSapCode and DocumentCheckLineItemGuid=@DocumentCheckLineItemGuid;"

                        , new
                        {
                            DocumentCheckSapCode = Model.DocumentCheckGuid
                            ,
                            DocumentCheckLineItemGuid = lineItemGuid
                            ,
                            LastUserName = SessionManager.CurrentUser.UserName
                        });
            }

            // If no entry has this Guid, FirstOrDefault returns null and List.Remove(null) just
            // returns false, so the list is left unchanged and nothing throws.
            DocumentCheckLineItem itemToRemove = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == lineItemGuid);

            Items.Remove(itemToRemove);
            RaisePropertyChanged("Items");
        }

        public void LoadItems()
        {
            using (var sqlConnection = GetConnection())
            {
                // The list is cleared before refilling, so lines deleted elsewhere do not linger.
                // "Items" is raised once, after the whole reload.
                Items.Clear();

                Items.AddRange(sqlConnection.Query<DocumentCheckLineItem>(@"
exec [PagedDocumentCheckLineItemsBy_DocumentCheckGuid] @DocumentCheckGuid,-1,-1,''", Model));

                RaisePropertyChanged("Items");
            }
        }

        /// <summary>
        /// Fetches one line by its Guid alone and merges it into Items. A new line is appended; an
        /// existing one is swapped out at the same index.
        /// </summary>
        public void LoadItem(Guid chequeLineItemGuid)
        {
            using (var sqlConnection = GetConnection())
            {
                DocumentCheckLineItem loadedItem = sqlConnection.Query<DocumentCheckLineItem>(@"exec [PagedDocumentCheckLineItemsBy_DocumentCheckLineItemGuid] @DocumentCheckLineItemGuid"
                , new { DocumentCheckLineItemGuid = chequeLineItemGuid }).FirstOrDefault();

                DocumentCheckLineItem item = Items.FirstOrDefault(f => f.DocumentCheckLineItemGuid == chequeLineItemGuid);

                if (item == null)
                {
                    Items.Add(loadedItem);
                }
                else
                {
                    // The index is taken before the removal, so Insert puts the reloaded row back
                    // at its old position. For example, the entry at index 2 of 5 stays at index
                    // 2, which keeps the on-screen order stable.
                    int indexOf = Items.IndexOf(item);

                    Items.Remove(item);

                    Items.Insert(indexOf, loadedItem);
                }

                RaisePropertyChanged("Items");
            }
        }

        /// <summary>
        /// Replaces Model with the row whose DocumentCheckInsurancePolicyGuid matches the argument.
        /// The view's DocumentCheckSapCode is aliased to DocumentCheckGuid so Dapper fills that
        /// property.
        /// </summary>
        public void LoadModel(Guid documentCheckGuid)
        {
            using (var sqlConnection = GetConnection())
            {
                this.Model = sqlConnection.Query<DocumentCheckInsurancePolicy>
                    (@" select * ,v.DocumentCheckSapCode as DocumentCheckGuid from  DocumentCheckInsurancePolicyView v
                inner join
                DocumentChecks dc on v.DocumentCheckSapCode= dc.DocumentCheckGuid where DocumentCheckInsurancePolicyGuid=@DocumentCheckGuid", new
                {
                    DocumentCheckGuid = documentCheckGuid
                })
                    .FirstOrDefault();
                // Model has already been assigned before this check, so when no row is found Model
                // is left null and the exception is thrown.
                if (this.Model == null)
                {
                    throw new Exception("Инвалид документ номер");
                }
                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// Reloads by Model.DocumentCheckGuid even though LoadModel(Guid) matches on the policy
        /// Guid. This works because AddNew and AddNewReturn give both Guids the same value.
        /// </summary>
        public void LoadModel()
        {
            LoadModel(Model.DocumentCheckGuid);
        }

        /// <summary>
        /// The order matters. LoadModel replaces Model first, LoadItems then reads the reloaded
        /// cheque's Guid, and only then can the list be handed to the new Model object.
        /// </summary>
        public void LoadModelWithItems()
        {
            LoadModel();

            LoadItems();

            Model.Items = Items;
        }




        /// <summary>
        /// Creates a new sale cheque for a policy holder. One Guid serves as both the policy Guid
        /// and the cheque Guid and is also written back into the caller's insurancePolicyModel, so
        /// the caller sees the new key.
        /// </summary>
        public void AddNew(InsurancePolicyModel insurancePolicyModel)
        {
            // The returned shift supplies DocumentShiftGuid and the ShiftNumber, which is taken
            // from the shift's DocumentNumber.
            var shift = SessionManager.CanAppContiniuWorking();

            using (var sqlConnection = GetConnection())
            {
                this.Model = new DocumentCheckInsurancePolicy();
                Model.AmountSales = decimal.Zero;
                Model.BeginTime = DateTime.Now;
                Model.CashierName = SessionManager.CurrentUser.UserName;
                Model.CashNumber = SessionManager.CashNumber;
                Model.DiscountSales = decimal.Zero;
                var DocCheckPolicyGUid = Guid.NewGuid();
                // This sets the caller's object, so the Guid is visible to the caller after the
                // call returns.
                insurancePolicyModel.DocumentCheckInsurancePolicyGuid = DocCheckPolicyGUid;
                Model.DocumentCheckInsurancePolicyGuid = DocCheckPolicyGUid;
                var DocumentCheckGuid = DocCheckPolicyGUid;
                Model.DocumentCheckGuid = DocumentCheckGuid;

                Model.DocumentShiftGuid = shift.DocumentShiftGuid;
                Model.ShiftNumber = shift.DocumentNumber;
                Model.IsReturn = false;
                Model.ShopSapCode = SessionManager.Organization.SapCode;
                Model.TotalCost = decimal.Zero;
                Model.TotalSales = decimal.Zero;
                Model.FristName = insurancePolicyModel.FristName;
                Model.BusinessPartnerName = insurancePolicyModel.BusinessPartnerName;
                Model.InsurancePolicyNumber = insurancePolicyModel.InsurancePolicyNumber;
                Model.LastName = insurancePolicyModel.LastName;
                // The holder's Note maps to InsuranceNote here and is written to the [Note] column
                // through @InsuranceNote.
                Model.InsuranceNote = insurancePolicyModel.Note;
                Model.PatronymicName = insurancePolicyModel.PatronymicName;
                // A single batch inserts the policy header and the matching DocumentChecks row
                // under the same Guid, then reads the pair back through the view. The view's
                // DocumentCheckSapCode is aliased to DocumentCheckGuid. ModifiedUser is written as
                // @CashierName, which is why the final SELECT can filter on ModifiedUser together
                // with the new Guid. Model is replaced by that row, so fields set locally but not
                // stored, such as AmountSales, come back from the database, or Model becomes null
                // if nothing is returned.
                this.Model = sqlConnection.Query<DocumentCheckInsurancePolicy>(
                    @"INSERT INTO DocumentCheckInsurancePolicy(
                    DocumentCheckInsurancePolicyGuid
                    ,BeginTime
                    ,CashierName
                    ,CashNumber
                    ,BusinessPartnerGuid
                    ,DiscountSales
                    ,DocumentCheckGuid
                    ,DocumentNumber
                    ,DocumentShiftGuid
                    ,ShiftNumber
                    ,IsReturn
                    ,CreateDate
                    ,ModifiedDate
                    ,ModifiedUser
                    ,IsDeleted
                    ,ShopSapCode
                    ,TotalCost
                    ,TotalSales, BusinessPartnerName
                    ,FristName
                    ,InsurancePolicyNumber
                    ,LastName
                    ,[Note]
                    ,PatronymicName
                    ,ReconciliationState
                    ,AutoReconciliationDate
                    ,SapCheckAccriedId
)
VALUES(
                    @DocumentCheckInsurancePolicyGuid
                    ,@BeginTime
                    ,@CashierName
                    ,@CashNumber
                    ,NULL
                    ,@DiscountSales
                    ,@DocumentCheckGuid
                    ,0
                    ,@DocumentShiftGuid
                    ,@ShiftNumber
                    ,@IsReturn
                    ,GETDATE()
                    ,GETDATE()
                    , @CashierName
                    ,0
                    ,@ShopSapCode
                    ,0
                    ,0
                       ,@BusinessPartnerName
                    ,@FristName
                    ,@InsurancePolicyNumber
                    ,@LastName
,@InsuranceNote 
                    ,@PatronymicName
                     ,0
               , getdate()
,0
) ; INSERT INTO DocumentChecks(
                    BeginTime
                    ,CashierName
                    ,CashNumber
                    ,DiscountSales
                    ,DocumentCheckGuid
                    ,DocumentNumber
                    ,DocumentShiftGuid
                    ,ShiftNumber
                    ,IsReturn
                    ,CreateDate
                    ,ModifiedDate
                    ,ModifiedUser
                    ,IsDeleted
                    ,ShopSapCode
                    ,TotalCost
					,SectionNumber
                    ,TotalSales
                    ,Reason
                    ,StructuralSubDivisionGuid
)
VALUES(
                    @BeginTime
                    ,@CashierName
                    ,@CashNumber
                    ,@DiscountSales
                    ,@DocumentCheckGuid
                    ,0
                    ,@DocumentShiftGuid
                    ,@ShiftNumber
                    ,@IsReturn
                    ,GETDATE()
                    ,GETDATE()
                    ,@CashierName
                    ,0
                    ,@ShopSapCode
                    ,0
                    ,0
                    ,0
                    ,@Reason
                    ,@StructuralSubDivisionGuid
)
; Select top 1 * ,DocumentCheckSapCode as  DocumentCheckGuid  from  DocumentCheckInsurancePolicyView as v

left join
DocumentChecks as dc
ON v.DocumentCheckSapCode = dc.DocumentCheckGuid
where
	v.ModifiedUser=@CashierName AND v.DocumentCheckInsurancePolicyGuid=@DocumentCheckInsurancePolicyGuid
order by DocumentCheckInsurancePolicyGuid desc

"
                    , Model).FirstOrDefault();

                // Raised only after Model has been replaced by the row read back from the
                // database.
                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// Creates a return cheque against the sale identified by checkGuid. It uses the same shift
        /// and Guid setup as AddNew, but IsReturn is true and no holder fields are set.
        /// </summary>
        public void AddNewReturn(Guid checkGuid)
        {
            var shift = SessionManager.CanAppContiniuWorking();

            using (var sqlConnection = GetConnection())
            {
                this.Model = new DocumentCheckInsurancePolicy();
                Model.AmountSales = decimal.Zero;
                Model.BeginTime = DateTime.Now;
                Model.CashierName = SessionManager.CurrentUser.UserName;
                Model.CashNumber = SessionManager.CashNumber;
                Model.DiscountSales = decimal.Zero;
                // As in AddNew, the policy Guid and the cheque Guid are the same value, which
                // keeps the parameterless LoadModel working for returns.
                var DocCheckPolicyGuid = Guid.NewGuid();
                Model.DocumentCheckInsurancePolicyGuid = DocCheckPolicyGuid;
                var DocumentCheckGuid = DocCheckPolicyGuid;
                Model.DocumentCheckGuid = DocumentCheckGuid;

                Model.DocumentShiftGuid = shift.DocumentShiftGuid;
                Model.ShiftNumber = shift.DocumentNumber;
                Model.IsReturn = true;
                Model.ShopSapCode = SessionManager.Organization.SapCode;
                Model.TotalCost = decimal.Zero;
                Model.TotalSales = decimal.Zero;


                // string.Format puts checkGuid straight into the SQL text inside quotes, twice.
                // The value is a Guid, so its text form holds only hex digits and dashes. Both
                // lookups put the original sale's number from DocumentCheckInsurancePolicyView in
                // Reason.
                this.Model = sqlConnection.Query<DocumentCheckInsurancePolicy>(
                    string.Format(@"INSERT INTO DocumentCheckInsurancePolicy(
                    DocumentCheckInsurancePolicyGuid
                    ,BeginTime
                    ,CashierName
                    ,CashNumber
                    ,BusinessPartnerGuid
                    ,DiscountSales
                    ,DocumentCheckGuid
                    ,DocumentNumber
                    ,DocumentShiftGuid
                    ,ShiftNumber
                    ,IsReturn
                    ,CreateDate
                    ,ModifiedDate
                    ,ModifiedUser
                    ,IsDeleted
                    ,ShopSapCode
                    ,TotalCost
                    ,TotalSales
                    ,Reason
               ,StructuralSubDivisionGuid
)
VALUES(
                    @DocumentCheckInsurancePolicyGuid
                    ,@BeginTime
                    ,@CashierName
                    ,@CashNumber
                    ,NULL
                    ,@DiscountSales
                    ,@DocumentCheckGuid
                    ,0
                    ,@DocumentShiftGuid
                    ,@ShiftNumber
                    ,@IsReturn
                    ,GETDATE()
                    ,GETDATE()
                    , @CashierName
                    ,0
                    ,@ShopSapCode
                    ,0
                    ,0
                    ,(SELECT DocumentNumber from DocumentCheckInsurancePolicyView WHERE DocumentCheckInsurancePolicyGuid = '{0}')
                    ,@StructuralSubDivisionGuid
)
; INSERT INTO DocumentChecks(
                    BeginTime
                    ,CashierName
                    ,CashNumber
                    ,DiscountSales
                    ,DocumentCheckGuid
                    ,DocumentNumber
                    ,DocumentShiftGuid
                    ,ShiftNumber
                    ,IsReturn
                    ,CreateDate
                    ,ModifiedDate
                    ,ModifiedUser
                    ,IsDeleted
                    ,ShopSapCode
                    ,TotalCost
					,SectionNumber
                    ,TotalSales
                    ,Reason
)
VALUES(
                    @BeginTime
                    ,@CashierName
                    ,@CashNumber
                    ,@DiscountSales
                    ,@DocumentCheckGuid
                    ,0
                    ,@DocumentShiftGuid
                    ,@ShiftNumber
                    ,@IsReturn
                    ,GETDATE()
                    ,GETDATE()
                    ,@CashierName
                    ,0
                    ,@ShopSapCode
                    ,0
                    ,0
                    ,0
                    ,(SELECT DocumentNumber from DocumentCheckInsurancePolicyView WHERE DocumentCheckInsurancePolicyGuid = '{0}')
)
; Select * ,DocumentCheckSapCode as DocumentCheckGuid  from DocumentCheckInsurancePolicyView as v

left join
DocumentChecks as dc
ON v.DocumentCheckSapCode = dc.DocumentCheckGuid
where
	v.CashierName=@CashierName AND
    v.EndTime is null

", checkGuid)
                    , Model).FirstOrDefault();

                RaisePropertyChanged("Model");
            }
        }

        /// <summary>
        /// Runs SignCheckBy_DocumentCheckGuid for the current cheque. Model is not reloaded
        /// afterwards, so any state the procedure changes shows up only after a later LoadModel.
        /// </summary>
        internal void Sign()
        {
            using (var sqlConnection = GetConnection())
            {
                var result = sqlConnection.Query<int>(@"exec [SignCheckBy_DocumentCheckGuid] @DocumentCheckGuid=@DocumentCheckGuid"
                    ,
                        new
                        {
                            DocumentCheckGuid = Model.DocumentCheckGuid

                            ,
                            LastUserName = SessionManager.CurrentUser.UserName

                        });
            }
        }
    }


    /// <summary>
    /// A cheque extended with the insurance policy holder's details. Dapper maps query columns onto
    /// these properties by name, including the FristName spelling.
    /// </summary>
    public class DocumentCheckInsurancePolicy : DocumentCheck
    {
        /// <summary>
        /// Labels the cheque by type. For example, a sale with DocumentNumber 17 reads "Продажу
        /// #17", and a return reads "Возврат #17".
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (this.IsReturn == false)
                    return "Продажу #" + this.DocumentNumber.ToString();
                return "Возврат #" + this.DocumentNumber.ToString();
            }
        }

        private string busnessPartnerName;

        /// <summary>
        /// The company name must be 2 to 30 characters wherever these DataAnnotations attributes
        /// are validated; a 1-character or 31-character name fails.
        /// </summary>
        [StringLength(30, MinimumLength = 2)]
        [Required]
        [DisplayName("Компания")]
        public string BusinessPartnerName
        {
            get { return busnessPartnerName; }
            set { busnessPartnerName = value; }
        }

        /// <summary>
        /// Browsable(false) hides this from property grids. AddNew inserts NULL into the
        /// BusinessPartnerGuid column.
        /// </summary>
        private Guid? businessPartnerGuid;
        [Browsable(false)]
        public Guid? BusinessPartnerGuid
        {
            get { return businessPartnerGuid; }
            set { businessPartnerGuid = value; }
        }


        /// <summary>
        /// The select list of the policy cheque lists, over a cheque (p), its lines (l) and its
        /// policy (cis): the cheque's columns and the holder's, and where asked the line's order
        /// number and the number of the cheque's shift.
        /// </summary>
        public static string QueryCols(bool includeOrderNum, bool includeCashShiftCloseNum) =>
            "p.*, cis.BusinessPartnerGuid, cis.BusinessPartnerName, cis.FirstName AS FristName, cis.LastName, cis.PatronymicName, cis.InsurancePolicyNumber"
            + (includeOrderNum ? ", l.OrderNumber AS OrderNum" : "")
            + (includeCashShiftCloseNum ? ", p.ShiftNumber AS CashShiftCloseNum" : "");

        /// <summary>
        /// For a return, AddNewReturn fills the Reason column with the DocumentNumber of the
        /// original sale, so a loaded return carries that number here.
        /// </summary>
        [Browsable(false)]
        public long? Reason { get; set; }

        [Browsable(false)]
        public Guid? StructuralSubDivisionGuid { get; set; }

        /// <summary>
        /// Like the other name fields, the holder's surname is required and must be 2 to 30
        /// characters long.
        /// </summary>
        private string lastName;
        [StringLength(30, MinimumLength = 2)]
        [Required]
        [DisplayName("Фамилия")]
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }


        private string firstName;
        [StringLength(30, MinimumLength = 2)]
        [Required]
        [DisplayName("Имя")]
        public string FristName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        private string patronymicName;
        [StringLength(30, MinimumLength = 2)]
        [Required]
        [DisplayName("Отчество")]
        public string PatronymicName
        {
            get { return patronymicName; }
            set { patronymicName = value; }
        }

        /// <summary>
        /// The policy number is required and allows 2 to 100 characters, a wider range than the
        /// name fields.
        /// </summary>
        private string insurancePolicyNumber;
        [StringLength(100, MinimumLength = 2)]
        [Required]
        [DisplayName("Номер страхового полиса")]
        public string InsurancePolicyNumber
        {
            get { return insurancePolicyNumber; }
            set { insurancePolicyNumber = value; }
        }

        /// <summary>
        /// Optional free text of up to 1024 characters. AddNew stores it in the [Note] column.
        /// </summary>
        private string insuranceNote;
        [DisplayName("Примечание")]
        [MaxLength(1024)]
        public string InsuranceNote
        {
            get { return insuranceNote; }
            set { insuranceNote = value; }
        }
    }
}
