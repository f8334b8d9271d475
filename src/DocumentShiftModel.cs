/*
 * Models one cash-register shift (DocumentShift) and its per-payment-type totals
 * (DocumentShiftPayment), each payment pointing back to its shift through DocumentShiftGuid.
 * Display and DisplayFormat attributes supply the captions and format strings that
 * annotation-aware UI reads: "G" is the general date and time pattern, and "N2" is a number with
 * two decimals. The classes only hold data; nothing here fills or checks the values.
 */
using static Pharmacy.POS.Win.View.BaseViewModel;
using Pharmacy.POS.Win.View.Cheque;
using DevExpress.Persistent.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

/// <summary>
/// Inherits whatever DbBaseModel adds. All properties here are plain auto-properties with no
/// validation.
/// </summary>
public class DocumentShift : DbBaseModel
{
    /// <summary>
    /// Hidden from property grids by Browsable(false), while the other properties carry a caption.
    /// </summary>
    [Browsable(false)]
    public Guid DocumentShiftGuid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name ="САП код аптеки")]
    public string ShopSapCode { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Has no Display attribute, so UI that reads annotations falls back to the property name.
    /// </summary>
    public Guid BusinessPartnerGuid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Nullable, so a shift can be stored with no signed date, unlike BeginTime.
    /// </summary>
    [DisplayFormat(DataFormatString = "G")]
    [Display(Name = "Дата смены")]
    public DateTime? SignedDate { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Int16 limits register numbers to -32768 through 32767.
    /// </summary>
    [Display(Name = "Номер кассы")]
    public Int16 CashNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Номер смены")]
    public int DocumentNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [DisplayFormat(DataFormatString = "G")]
    [Display(Name = "Дата и время начала смены")]
    public DateTime BeginTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Nullable, so a shift record can exist without an end time.
    /// </summary>
    [DisplayFormat(DataFormatString = "G")]
    [Display(Name = "Дата и время окончания смены")]
    public DateTime? EndTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Имя кассира")]
    public string CashierName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }


    [DisplayFormat(DataFormatString = "N2")]
    [Display(Name = "Наличные в начале")]
    public decimal BeginAmountInCash { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [DisplayFormat(DataFormatString = "N2")]
    [Display(Name = "Наличные в конце")]
    public decimal EndAmountInCash { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Индикатор готовности")]
    public bool IsReady { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Примечание")]
    public String Note { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Not initialized here, so it stays null until a caller assigns a list; code that adds
    /// payments must create it first.
    /// </summary>
    [Display(Name = "Платежи")]
    public List<DocumentShiftPayment> DocumentShiftPaymentList { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// A non-nullable DateTime, so it holds DateTime.MinValue until it is assigned.
    /// </summary>
    [DisplayFormat(DataFormatString = "G")]
    [Display(Name = "Дата и время сервера")]
    public DateTime DBDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}

/// <summary>
/// One row of a shift's payment breakdown. DocumentShiftGuid should match the owning
/// DocumentShift.DocumentShiftGuid.
/// </summary>
public class DocumentShiftPayment
{
    [Browsable(false)]
    public Guid DocumentShiftPaymentGuid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Browsable(false)]
    public Guid DocumentShiftGuid { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Номер")]
    public int OrderNumber { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    /// <summary>
    /// Nullable, so a row may have no payment type.
    /// </summary>
    [Display(Name = "Тип оплаты")]
    public DocumentCheckPaymentType? PaymentType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Сумма оплаты")]
    public decimal Amount { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

    [Display(Name = "Кол-во чеков")]
    public int DocumentCheckCount { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
}
