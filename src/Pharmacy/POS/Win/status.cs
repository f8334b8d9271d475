namespace Pharmacy.POS.Win
{
    /// <summary>
    /// Prescription states; the numbers 0–7 are the stored values, so keep them unchanged.
    /// </summary>
    enum status
    {
        not_signed = 0,     // неподписанный
        issued = 1,          // Выписан
        awaiting_confirmation = 2,      // Ожидает подтверждения
        partially_issued = 3,           // Частично отпущен
        approve = 4,            // Фишка подтверждена
        revision = 5,           // Отправлена на ревизию 
        expired = 6,            // Срок действия истек
        canceled = 7            // Отменён
    }
}
