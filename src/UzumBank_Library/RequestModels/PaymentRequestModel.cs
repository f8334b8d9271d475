/*
 * Payment request body in which service id, OTP data and amount are marked required, while cashbox
 * code and transaction id are optional.
 */
using System.ComponentModel.DataAnnotations;

namespace UzumBank_Library.RequestModels
{
    public class PaymentRequestModel
    {
        [Required]
        public long service_id { get; set; }
        [Required]
        public string otp_data { get; set; }
        [Required]
        public long amount { get; set; }
        public string cashbox_code { get; set; }
        public string transaction_id { get; set; }
    }
}
