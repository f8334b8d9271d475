/*
 * Holds one return-to-supplier order as a plain data object: a header of codes, store, dates,
 * signing state and totals, plus its line items. Property attributes supply the captions that a
 * bound grid or form shows, and the document guid is hidden from property browsing. The display
 * caption and ToString build the same text from the document number, so a document numbered 15
 * shows as "Документ № 15". The count and totals are stored values set from outside; nothing here
 * derives them from Items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.POS.Win.View.ReturnToSupplierOrder
{
    [DisplayName("Заказ на возврат поставщику")]
    public class DocumentReturnToSupplierOrder
    {
        private Guid _DocumentReturnToSupplierOrderGuid;
        private string _SupplierSapCode;
        private string _ShopSapCode;
        private DateTime _DocumentDate;
        private long _DocumentNumber;
        private string _PosStoreFrom;
        private Guid _PosStoreFromGuid;
        private string _CashierName;
        private DateTime? _SignedDate;
        private bool? _IsSigned;
        private bool _IsReady;
        private string _Note;
        private int _ItemsCount;
        private decimal _TotalSales;
        private decimal _TotalCost;
        private List<DocumentReturnToSupplierOrderLineItem> _Items;

        /// <summary>
        /// Starts a blank document dated today at midnight, with an empty, non-null line list so
        /// callers can add rows without a null check.
        /// </summary>
        public DocumentReturnToSupplierOrder()
        {
            this.DocumentDate = DateTime.Today;
            this.Items = new List<DocumentReturnToSupplierOrderLineItem>();
        }

        [Display(Name = "Заказ на возврат поставщику")]
        public string DisplayName
        {
            get
            {
                return "Документ № " + DocumentNumber.ToString();
            }
        }

        public override string ToString()
        {
            return "Документ № " + DocumentNumber.ToString();
        }

        /// <summary>
        /// This is the key the view model sends with its add, remove, sign and delete commands for
        /// the document.
        /// </summary>
        [Browsable(false)]
        public Guid DocumentReturnToSupplierOrderGuid { get => _DocumentReturnToSupplierOrderGuid; set => _DocumentReturnToSupplierOrderGuid = value; }

        [Display(Name = "Код поставщика")]
        public string SupplierSapCode { get => _SupplierSapCode; set => _SupplierSapCode = value; }
        public string ShopSapCode { get => _ShopSapCode; set => _ShopSapCode = value; }

        [Display(Name = "Дата")]
        public DateTime DocumentDate { get => _DocumentDate; set => _DocumentDate = value; }

        [Display(Name = "Номер")]
        public long DocumentNumber { get => _DocumentNumber; set => _DocumentNumber = value; }

        [Display(Name = "Со склада")]
        public string PosStoreFrom { get => _PosStoreFrom; set => _PosStoreFrom = value; }
        public Guid PosStoreFromGuid { get => _PosStoreFromGuid; set => _PosStoreFromGuid = value; }

        [Display(Name = "Имя кассира")]
        public string CashierName { get => _CashierName; set => _CashierName = value; }

        /// <summary>
        /// Nullable, so an unsigned document can have no signing date; IsSigned below is also
        /// nullable, which gives it three states.
        /// </summary>
        [Display(Name = "Дата подписания")]
        public DateTime? SignedDate { get => _SignedDate; set => _SignedDate = value; }

        [Display(Name = "Подписан")]
        public bool? IsSigned { get => _IsSigned; set => _IsSigned = value; }

        [Display(Name = "Индикатор готовности")]
        public bool IsReady { get => _IsReady; set => _IsReady = value; }

        [Display(Name = "Примечание")]
        public string Note { get => _Note; set => _Note = value; }

        /// <summary>
        /// A plain settable value that is not kept in step with Items.Count.
        /// </summary>
        [Display(Name = "Кол-во позиций")]
        public int ItemsCount { get => _ItemsCount; set => _ItemsCount = value; }

        [Display(Name = "Итого")]
        public decimal TotalSales { get => _TotalSales; set => _TotalSales = value; }

        [Display(Name = "Итого себестоимость")]
        public decimal TotalCost { get => _TotalCost; set => _TotalCost = value; }

        /// <summary>
        /// Settable, so another owner can share this list; the view model does this when it assigns
        /// its own Items here.
        /// </summary>
        public List<DocumentReturnToSupplierOrderLineItem> Items { get => _Items; set => _Items = value; }
    }
}
