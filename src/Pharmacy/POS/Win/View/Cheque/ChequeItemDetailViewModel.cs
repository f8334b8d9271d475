/*
 * Loads a product batch for one store and fills its unit or piece quantity from an existing cheque
 * line. LoadProductBatchInfo reads one row from view_ProductBatchInfo through Dapper and, when a
 * check guid is given, the prescription ids stored under it. LoadLineItem needs the Model from
 * that load and returns early while it is null. Both methods raise a change notification only for
 * Model, not for DMEDIDs.
 */
using Dapper;
using Pharmacy.POS.Win.Manager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace Pharmacy.POS.Win.View.Cheque
{
    public class ChequeItemDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Starts with an empty batch and an empty prescription list so bindings see objects, not
        /// null, before the first load.
        /// </summary>
        public ChequeItemDetailViewModel(ISynchronizeInvoke SynchronizeInvoke = null)
            : base(SynchronizeInvoke)
        {
            Model = new ProductBatchInfo();
            DMEDIDs = new List<DMEDIDModel>();
             dMEDManager = new DMEDManager();

        }
        public DMEDManager dMEDManager { get; set; }


        public ProductBatchInfo Model
        {
            get; set;
        }
        public List<DMEDIDModel> DMEDIDs
        {
            get;set;
        }
        public class DMEDIDModel
        {
            public int PrescriptionId { get; set; }
            public bool SelectedDMEDPopUp { get; set; }
        }
        /// <summary>
        /// When no store guid is passed, MainStoreGuidStr from the base class is used. If no row
        /// matches, FirstOrDefault leaves Model null.
        /// </summary>
        public void LoadProductBatchInfo(Guid productBatchGuid, Guid? PosStoreGuid = null, Guid? dMEDCheckGuid = null)
        {
            using (var con = GetConnection())
            {
                Model = con.Query<ProductBatchInfo>(@"  select top 1 * from view_ProductBatchInfo
                              where productbatchguid = @BatchGuid and storeguid = @storeguid", new { BatchGuid = productBatchGuid, StoreGuid = PosStoreGuid ?? MainStoreGuidStr })
               .FirstOrDefault();
                // Without a check guid the list keeps its previous contents, which is the empty
                // list from construction. SelectedDMEDPopUp is not selected by the query, so it
                // stays false.
                if (dMEDCheckGuid != null)
                {
                    DMEDIDs = 
                        con.Query<DMEDIDModel>(" select PrescriptionId from dmed_ID where GUIDD= @dMedCheckGuid ", new
                    {
                      dMedCheckGuid= dMEDCheckGuid

                    })
                 .ToList();
                }
                


                RaisePropertyChanged(nameof(Model));

            }

        }
        public void LoadLineItem(Guid lineItemGuid)
        {
            if (Model == null)
            {
                return;
            }

            using (var con = GetConnection())
            {
                var chequelineitemforupdate = con.Query<ChequeLineItemupdateInfo>(@"  
                select ProductUnitInfoGUID,quantity from chequelineitem
                              where GUID = @GUID", new { GUID = lineItemGuid })
               .FirstOrDefault();

                // The line's unit guid decides which quantity gets the value. A match on the main
                // unit sets UnitQuantity, a match on the piece unit sets PiecesQuantity, and any
                // other unit throws.
                if (Model.ProductUnitInfoGuid == chequelineitemforupdate.ProductUnitInfoGuid)
                {
                    Model.UnitQuantity = chequelineitemforupdate.Quantity;
                }
                else if (Model.PieceProductUnitInfoGuid == chequelineitemforupdate.ProductUnitInfoGuid)
                {
                    Model.PiecesQuantity = chequelineitemforupdate.Quantity;
                }
                else
                {
                    throw new Exception("Invalid ProductUnitInfoGuid");
                }

                RaisePropertyChanged(nameof(Model));
            }
        }
    }
    public class ChequeLineItemupdateInfo
    {
        public Guid ProductUnitInfoGuid { get; set; }
        public decimal Quantity { get; set; }
    }
    /// <summary>
    /// Extends the batch rest model with the quantities taken from a cheque line and a flag for
    /// scanning the product label.
    /// </summary>
    public class ProductBatchInfo : Pharmacy.POS.Win.View.ProductBatchRest.ProductBatchRestModel
    {
        public decimal UnitQuantity { get; set; }
        public decimal PiecesQuantity { get; set; }
        [DisplayName("Маркировка")]
        public bool ShouldScanProductLabel { get; set; }
    }
}
