using ClickLibrary.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ClickLibrary.Services
{
    /// <summary>
    /// Static and process-wide: every service instance reads ServiceId from here, so it must be set
    /// before any status, cancel, mode or receipt call builds its URL.
    /// </summary>
    internal static class ClickPassMerchantInfo
    {
        public static string MerchantId { get; set; }
        public static string MerchantUserId { get; set; }
        public static int ServiceId { get; set; }
        public static string SecretKey { get; set; }
    }

    /// <summary>
    /// Not safe to share across threads: uri and requestMessage are instance fields that each call
    /// overwrites, so parallel calls on one instance can send each other's request.
    /// </summary>
    public class ClickPassService
    {
        private HttpRequestMessage requestMessage = null;
        private Uri uri = null;
        private readonly JsonSerializer serializer;

        public ClickPassService()
        {
            serializer = new JsonSerializer();
        }


        #region Payment
        /// <summary>
        /// Для проведения оплаты API предоставляет один метод - PaymentWithOTPV2.
        /// Метод может вызываться двумя разными способами :
        ///  - Для проведения платежа(payment) с использованием идентификатора карты(card_id)
        ///  - Для проведения привязки карты(binding) с использованием номера карты(card_number) и срока действия(expire_date)
        /// </summary>
        /// <param name="postModel"></param>
        /// <returns></returns>
        public PaymentResponceModel PaymentClickPass(PaymentRequestModel postModel)
        {
            // Synchronous, unlike the other methods; the body is the whole PaymentRequestModel
            // serialized as JSON.
            uri = new Uri(APIservice.MainUrl + "/payment");
            StringContent content = new StringContent(JsonConvert.SerializeObject(postModel), System.Text.Encoding.UTF8, Headers.contentMediaType);
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<PaymentResponceModel>(APIservice.CallApi(requestMessage));
        }

        /// <summary>
        /// Метод используется для подтверждения платежей привязок верифицированных с помощью SMS OTP, когда в настройках сервиса включен режим 'Ручное подтверждение платежей'
        /// </summary>
        /// <param name="postModel"></param>
        /// <returns></returns>
        public async Task<BaseResponce> ConfirmPayment(ConfirmPaymentRequestModel postModel)
        {
            // Confirming only makes sense while manual confirmation is on; the model carries its
            // own service_id rather than reading ClickPassMerchantInfo.
            uri = new Uri(APIservice.MainUrl + $"/payment/confirm");
            StringContent content = new StringContent(JsonConvert.SerializeObject(postModel), System.Text.Encoding.UTF8, Headers.contentMediaType);
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<BaseResponce>(APIservice.CallApi(requestMessage));
        }

        /// <summary>
        /// Метод позволяет проверить статус платежа/привязки, а также получить код ошибки и её событие,  если таковые имели место. 
        /// </summary>
        /// <param name="payment_id">Идентификатор транзакции, полученный в ответ на вызов метода PaymentWithOTPV2</param>
        /// <returns></returns>
        public async Task<PaymentStatusResponceModel> CheckPaymentStatus(long payment_id)
        {
            // ServiceId comes from ClickPassMerchantInfo rather than a parameter; if it was never
            // set it is 0 and goes into the path as is.
            uri = new Uri(APIservice.MainUrl + $"/payment/status/{ClickPassMerchantInfo.ServiceId.ToString()}/{ payment_id.ToString()}");
            requestMessage = new HttpRequestMessage(HttpMethod.Get, uri);
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<PaymentStatusResponceModel>(APIservice.CallApi(requestMessage));
        }
        #endregion


        #region Cancel payment
        /// <summary>
        /// Метод позволяет отменить платеж/привязку. 
        /// </summary>
        /// <param name="payment_id">Идентификатор транзакции, полученный в ответ на вызов метода PaymentWithOTPV2</param> 
        /// <returns></returns>

        public async Task<CancelPaymentResponceModel> CancelPayment(long payment_id)
        {
            // The same service/payment path as the status check, but sent as DELETE, which cancels
            // the payment instead of reading it.
            uri = new Uri(APIservice.MainUrl + $"/payment/cancel/{ClickPassMerchantInfo.ServiceId.ToString()}/{payment_id.ToString()}");
            requestMessage = new HttpRequestMessage(HttpMethod.Delete, uri);
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<CancelPaymentResponceModel>(APIservice.CallApi(requestMessage));
        }
        #endregion



        #region Confirmation Modes
        /// <summary>
        /// Для подтверждения платежей привязок верифицированных с помощью SMS OTP требуется включить данный режим в настройках сервиса.
        /// Данный метод вызывается для включения режима 'Ручного подтверждения платежей'
        /// </summary>
        /// <returns></returns>
        public async Task<BaseResponce> EnablingConfirmationMode()
        {
            // Enabling and disabling share one URL and differ only in the verb: PUT switches
            // manual confirmation on and DELETE switches it off. The PUT carries no body.
            uri = new Uri(APIservice.MainUrl + $"/service/{ClickPassMerchantInfo.ServiceId.ToString()}");
            requestMessage = new HttpRequestMessage(HttpMethod.Put, uri);
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<BaseResponce>(APIservice.CallApi(requestMessage));
        }

        /// <summary>
        /// Данный метод вызывается для сброса режима 'Ручного подтверждения платежей'. Нужность отключения этого режима появляется когда все платежи были подтверждены вручную и в данном режиме больше необходимости нет.
        /// </summary>
        /// <returns></returns>
        public async Task<BaseResponce> DisablingConfirmationMode()
        {
            uri = new Uri(APIservice.MainUrl + $"/service/{ClickPassMerchantInfo.ServiceId.ToString()}");
            requestMessage = new HttpRequestMessage(HttpMethod.Delete, uri);
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<BaseResponce>(APIservice.CallApi(requestMessage));
        }
        #endregion



    }
}
