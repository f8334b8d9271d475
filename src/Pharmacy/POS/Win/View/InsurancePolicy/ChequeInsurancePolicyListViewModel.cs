/*
 * Backs a list of checks joined to insurance policy data. The caller sets DateFrom, DateTo and
 * optionally a search text through SetFilter, then calls LoadCheques. LoadCheques queries the
 * database through Dapper, replaces the contents of Cheques and raises a change notification. The
 * filter is only stored when set, so SetFilter must come before LoadCheques to take effect.
 * GetItemInboundDeliveryInfo is a separate lookup that returns supplier, batch and inbound
 * document details for one product batch code, filling ItemInboundDeliveryInfo rows.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using Pharmacy.POS.Win.View.Cheque;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dapper;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.ComponentModel;

namespace Pharmacy.POS.Win.View.InsurancePolicy
{
    public class ChequeInsurancePolicyListViewModel : BaseViewModel
    {
        #region Ctor
        /// <summary>
        /// Both dates start at today, so the first load covers a single day; the optional
        /// synchronizer is handed straight to the base class.
        /// </summary>
        public ChequeInsurancePolicyListViewModel(ISynchronizeInvoke SynchronizeInvoke = null) : base(SynchronizeInvoke)
        {
            Cheques = new List<DocumentCheckInsurancePolicy>();
            DateFrom = DateTime.Today;
            DateTo = DateTime.Today;
        }
        #endregion

        #region Properties
        public List<DocumentCheckInsurancePolicy> Cheques { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public List<DocumentCheckLineItem> ChequeItems { get; set; }
        #endregion

        #region Fields
        /// <summary>
        /// Search text kept between calls; LoadCheques is the only reader and SetFilter the only
        /// writer.
        /// </summary>
        private string _filter;
        #endregion

        #region Methods
        internal void SetFilter(string filter)
        {
            _filter = filter;
        }
        #endregion

        #region Methods
        internal void LoadCheques()
        {
            // Null or empty filter adds no predicate, yet @name is still sent as "%%" and goes
            // unused.
            var FetchDataFilter = string.Empty;
            if (!string.IsNullOrEmpty(_filter))
            {
                // Filter "ivan" becomes @name "%ivan%", matching a row when any listed column
                // contains it. Because these columns come from LEFT JOINs, a check without policy
                // or contact rows has NULLs there and is dropped once a filter is present.
                FetchDataFilter = " AND (cis.FullName LIKE @name OR cis.FirstName LIKE @name OR cis.LastName LIKE @name OR cis.PatronymicName LIKE @name OR cis.Phone LIKE @name OR cis.InsurancePolicyNumber LIKE @name OR cis.BusinessPartnerName LIKE @name OR cp.SAPCode LIKE @name ) ";
            }
            using (var conn = GetConnection())
            {
                // The same list instance is cleared and refilled, so anything holding a reference
                // to Cheques sees the new rows rather than a stale list.
                Cheques.Clear();
                Cheques.AddRange(conn.Query<DocumentCheckInsurancePolicy>(
                    $@"
SELECT      {DocumentCheckInsurancePolicy.QueryCols(includeOrderNum: false, includeCashShiftCloseNum: true)}
FROM        DocumentCheck AS p
LEFT JOIN   DocumentCheckLineItem AS l        (NOLOCK) ON l.DocumentCheckGuid = p.DocumentCheckGuid
LEFT JOIN   Product AS r                      (NOLOCK) ON r.ProductGuid = l.ProductGuid
LEFT JOIN
			(
				SELECT      cis.DocumentCheckLineItemGuid,
							cis.BusinessPartnerGuid,
							cis.BusinessPartnersAddressGuid,
							cis.BusinessPartnerName,
							cis.BusinessPartnerAddressFull,
							cis.InsurancePolicyNumber,
							cis.FullName + N' (' + cis.InsurancePolicyNumber + ')' AS [InsurancePolicy],
							cis.FirstName,
							cis.LastName,
							cis.PatronymicName,
							cis.FullName,
							cis.Phone
				FROM        DocumentCheckLineItemInsurancePolicy AS cis (NOLOCK)
			) AS cis ON cis.DocumentCheckLineItemGuid = l.DocumentCheckLineItemGuid
LEFT JOIN   BusinessPartnersAddress AS c     (NOLOCK) ON c.BusinessPartnerAddressGuid = cis.BusinessPartnersAddressGuid 
LEFT JOIN   BusinessPartnersContact AS cp      (NOLOCK) ON cp.BusinessPartnerContactGuid = cis.BusinessPartnerGuid
WHERE       DocumentStatus = 1 AND p.DocumentDate BETWEEN @DateFrom AND @DateTo
{FetchDataFilter}
",
new
{
    DateFrom,
    DateTo = DateTo.Date,
    name = "%" + _filter + "%",
}).ToList()); ;
                // List<T> raises no change events itself, so this notification is what tells
                // bindings that Cheques was refilled.
                RaisePropertyChanged(nameof(Cheques));
            }
        }


        /// <summary>
        /// Finds a batch by its code, joined to its inbound document with DocumentStatus &gt;= 1
        /// and to the supplier and consignee partners. Returns the first row, or null when no
        /// batch, qualifying document or partner matches. ConsignorSapCode and SupplierSapCode both
        /// come from bp1.SAPCode, so they hold the same value.
        /// </summary>
        internal ItemInboundDeliveryInfo GetItemInboundDeliveryInfo(string ProductBatchSapCode)
        {
            using (var conn = this.GetConnection())
            {
                return conn.Query<ItemInboundDeliveryInfo>(
                    $@" 
SELECT      TOP 1
            [doInLnk].SupplierSapCode,          
            [doInLnk].SupplierName,             
            [doInLnk].Series,           
            [doInLnk].ProductionDate,           
            [doInLnk].ExpirationDate,           
            [doInLnk].BarcodeEan,           
            [doInLnk].DocumentInnerNumber,      
            [doInLnk].DocumentNumber,           
            [doInLnk].DocumentInboundDeliveryOrderNumber,   
            [doInLnk].DocumentDate,             
            [doInLnk].ConsignorSapCode,         
            [doInLnk].ConsigneeSapCode,         
            [doInLnk].ProductBatchCode,         
            [doInLnk].SignedDate
FROM
		(
            SELECT  bp1.SAPCode AS [SupplierSapCode], 
                    bp1.PharmacyName AS [SupplierName], 
                    b.ProductBatchSeries AS [Series], 
                    b.ProductBatchManufactureDate AS [ProductionDate], 
                    b.ProductBatchExpirationDate AS [ExpirationDate], 
                    b.BarcodeEan AS [BarcodeEan], 
                    doIn.DocumentInnerNumber AS [DocumentInnerNumber], 
                    doIn.DocumentNumber AS [DocumentNumber], 
                    doIn.DocumentInboundDeliveryOrderNumber AS [DocumentInboundDeliveryOrderNumber], 
                    doIn.DocumentDate AS [DocumentDate], 
                    bp1.SAPCode AS [ConsignorSapCode], 
                    bp2.SAPCode AS [ConsigneeSapCode], 
                    b.ProductBatchCode AS [ProductBatchCode], 
                    doIn.SignedDate AS [SignedDate]
            FROM        ProductBatch AS b WITH(NOLOCK)
            JOIN        DocumentInbound AS doIn WITH(NOLOCK) ON (( doIn.DocumentInboundGuid = b.ProductBatchInboundGuid) AND( doIn.DocumentStatus >= 1))
            JOIN        BusinessPartners AS bp1 WITH(NOLOCK) ON ( bp1.BusinessPartnerGuid = doIn.SupplierGuid)
            JOIN        BusinessPartners AS bp2 WITH(NOLOCK) ON (bp2.BusinessPartnerGuid = doIn.ConsigneeGuid)
            WHERE b.ProductBatchCode = @ProductBatchCode --AND b.ProductBatchCode = @ProductBatchShortCode
		) AS [doInLnk]
LEFT JOIN   ExpenditureBatches AS [ex1] ON ([doInLnk].[ProductBatchCode] = [ex1].[ExpenditureBatchesCode])

",
new { ProductBatchCode = ProductBatchSapCode }).FirstOrDefault();
            }
        }
        #endregion
    }
    /// <summary>
    /// Dapper fills these properties by matching the column aliases in GetItemInboundDeliveryInfo,
    /// so renaming one side without the other leaves the property empty. The dates are nullable so
    /// NULL columns map to null.
    /// </summary>
    public class ItemInboundDeliveryInfo
    {
        public string SupplierSapCode { get; set; }
        public string SupplierName { get; set; }
        public string Series { get; set; }
        public DateTime? ProductionDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string BarcodeEan { get; set; }
        public string DocumentInnerNumber { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentInboundDeliveryOrderNumber { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string ConsignorSapCode { get; set; }
        public string ConsigneeSapCode { get; set; }
        public string ProductBatchCode { get; set; }
        public DateTime? SignedDate { get; set; }
    }
}
