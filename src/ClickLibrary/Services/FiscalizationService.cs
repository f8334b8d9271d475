using ClickLibrary.Models;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ClickLibrary.Services
{
    /// <summary>
    /// Same shared-field pattern as ClickPassService: one instance must not serve concurrent calls,
    /// and payment_id paths still depend on ClickPassMerchantInfo.ServiceId.
    /// </summary>
    public class FiscalizationService
    {
        private HttpRequestMessage requestMessage = null;
        private Uri uri = null;
        private readonly JsonSerializer serializer;

        public FiscalizationService()
        {
            serializer = new JsonSerializer();
        }




        #region Fiscalization
        /// <summary>
        /// Метод отправляет данные для фискальных чеков на указанный URL платежного шлюза, операция необязательна.
        /// </summary>
        /// <returns></returns>

        public async Task<BaseResponce> FiscalizationGoodsAndServices(FiscalizationGoodsRequestModel postModel)
        {
            // Sending receipt data is optional for the payment; a failure shows up in error_code
            // of the returned BaseResponce, not as an exception raised here.
            uri = new Uri(APIservice.MainUrl + $"/cashreceipt");
            StringContent content = new StringContent(JsonConvert.SerializeObject(postModel), System.Text.Encoding.UTF8, Headers.contentMediaType);
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<BaseResponce>(APIservice.CallApi(requestMessage));
        }


        /// <summary>
        /// Используя этот метод, вы можете получить ссылки на скачивание чеков оплаты вашей транзакции. Ссылки имеют 24 часовой период действия.
        /// </summary>
        /// <param name="payment_id">Идентификатор транзакции, полученный в ответ на вызов метода PaymentWithOTPV2</param> 
        /// <returns></returns>
        public async Task<FiscalDataLink> GettingFiscalDataLinks(long payment_id)
        {
            // The returned links expire after 24 hours, so fetch them again each time instead of
            // storing them.
            uri = new Uri(APIservice.MainUrl + $"/cashreceipt/check/{ClickPassMerchantInfo.ServiceId.ToString()}/{payment_id.ToString()}");
            requestMessage = new HttpRequestMessage(HttpMethod.Get, uri);
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<FiscalDataLink>(APIservice.CallApi(requestMessage));
        }

        /// <summary>
        /// Отправка фискальных чеков клиенту на Email или номер телефона.
        /// </summary>
        /// <returns></returns>
       
        public async Task<BaseResponce> SendingFiscalCheck(SendingFiscalCheckRequestModel postModel)
        {
            // The request model decides whether the receipt goes by email or by phone; this method
            // only posts it.
            uri = new Uri(APIservice.MainUrl + $"/cashreceipt/sendsms");
            StringContent content = new StringContent(JsonConvert.SerializeObject(postModel), System.Text.Encoding.UTF8, Headers.contentMediaType);
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            //CallApi с requestMessage и возврашает готовую модельку
            return serializer.Deserialize<BaseResponce>(APIservice.CallApi(requestMessage));
        }
        #endregion
    }
}
