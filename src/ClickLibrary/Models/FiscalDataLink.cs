namespace ClickLibrary.Models
{
    /// <summary>
    /// Информационный объект представляющий информацию для печати qr кода и ссылки получения чека
    /// </summary>
    public class FiscalDataLink
    {
        /// <summary>
        /// Id-номер платежа
        /// </summary>
        public long paymentId { get; set; }

        /// <summary>
        /// Ссылка для печати QR кода на ОФД-чека
        /// </summary>
        public string qrCodeURL { get; set; }
    }

}
