/*
 * Error code and message shared by the payment and cancel response models.
 */
namespace UzumBank_Library.ResponceModels
{
    public class BaseResponce
    {
        public int Error_code { get; set; }
        public string Error_message { get; set; }
    }
}
