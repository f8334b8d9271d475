/*
 * Holds one product order line: who created it and when, the pharmacy and product codes, name,
 * quantity, batch and note.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

public class ProductOrderModel
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProductOrderModel() { }

    public Guid ProductOrderGuid { get; set; }

    [DisplayName("Создан")]
    public DateTime? CreatedOn { get; set; }

    [DisplayName("Создал")]
    public string CreatedBy { get; set; }

    [DisplayName("САП код аптеки")]
    public string BusinessPartnerSapCode { get; set; }

    [DisplayName("САП код товара")]
    public string SapCode { get; set; }

    /// <summary>
    /// Only Name has validation rules: a value is required, and its length must be 3 to 255
    /// characters. Quantity has no range.
    /// </summary>
    [Required]
    [StringLength(255, MinimumLength = 3)]
    [DisplayName("Наименование")]
    public string Name { get; set; }

    [DisplayName("Кол-во")]
    public int Quantity { get; set; }

    [DisplayName("Серия")]
    public string BatchNumber { get; set; }

    [DisplayName("Примечание")]
    public string Note { get; set; }
}
