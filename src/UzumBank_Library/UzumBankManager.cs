/*
 * Wraps a bank payment API and a fiscal-data service behind blocking methods: QR payment, status
 * check, full and partial cancel, and sending a fiscal receipt URL. The constructor stores
 * merchant credentials in the static UzumBankDataService, and each request reads it for the
 * service id and for the authorization header built by GetAuthorizationValue and GetHash. Most
 * calls serialize a request model to JSON, POST it through one shared HttpClient and deserialize
 * the body, while CheckPaymentStatus uses WebRequest instead. Base URLs come from the Bank and
 * Fiscal app settings.
 */
using System;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using UzumBank_Library.RequestModels;
using UzumBank_Library.ResponceModels;
using System.Text;
using System.Net.Http;

namespace UzumBank_Library
{
    public class UzumBankManager
    {
        /// <summary>
        /// Per-call scratch state: every HttpClient-based method replaces both requestMessage and
        /// uri before sending, so values left from an earlier call are not reused.
        /// </summary>
        HttpRequestMessage requestMessage;
        Uri uri;
        /// <summary>
        /// Reused to read each JSON response body directly from its stream.
        /// </summary>
        readonly JsonSerializer serializer;
        /// <summary>
        /// Created once per manager and shared by all HttpClient-based calls.
        /// </summary>
        HttpClient client;
        /// <summary>
        /// Credentials go into static storage rather than the instance, so constructing another
        /// manager changes what every existing manager sends. The secret key only feeds the hash
        /// and is never sent itself.
        /// </summary>
        public UzumBankManager(string MerchandId, string MerchantServiceUserId, long MerchanrServiceId, string MerchantSecretKey)
        {
            UzumBankDataService.MerchandId = MerchandId;
            UzumBankDataService.MerchanrServiceId = MerchanrServiceId;
            UzumBankDataService.MerchantSecretKey = MerchantSecretKey;
            UzumBankDataService.MerchantServiceUserId = MerchantServiceUserId;
            serializer = new JsonSerializer();
            client = new HttpClient();
        }


        /// <summary>
        /// Posts a P2P payment for otp_data to v2/payment/P2P. amountTiyn goes into the request
        /// unchanged, and transaction_id and cashbox_code stay null unless given. The HTTP status
        /// is not checked, and the parsed body is returned as is.
        /// </summary>
        public PaymentResponceModel PaymentQRPass(long amountTiyn, string otp_data, string transaction_id = null, string cashbox_code = null)
        {
            
            var request = new PaymentRequestModel();
            request.amount = amountTiyn ;
            request.otp_data = otp_data;
            request.cashbox_code = cashbox_code;
            request.transaction_id = transaction_id;
            request.service_id = UzumBankDataService.MerchanrServiceId;
            uri = new Uri($"{System.Configuration.ConfigurationManager.AppSettings["Bank"]}/v2/payment/P2P");

            var json = JsonConvert.SerializeObject(request );
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            // Clears the headers, then sets device-type and authorization. TryAddWithoutValidation
            // lets the colon-separated signature through without header format checks.
            requestMessage.Headers.Clear();
            requestMessage.Headers.Add("device-type", "application/json");
            requestMessage.Headers.TryAddWithoutValidation("authorization", GetAuthorizationValue());

            // Blocks on the async send, so the calling thread waits for the full response.
            var response = client.SendAsync(requestMessage).Result;

            StreamReader sr = new StreamReader(response.Content.ReadAsStreamAsync().Result);

            // Reads JSON straight off the response stream, and a body with no JSON yields null.
            var responceModel = serializer.Deserialize<PaymentResponceModel>(new JsonTextReader(sr));

            // A null model raises an exception whose message includes the response content read
            // again as text.
            if (responceModel == null)
            {
                
                throw new Exception($"json = null {" "} asd {response.Content.ReadAsStringAsync().Result}");
            }


            return responceModel;
        }

        /// <summary>
        /// Queries v3/payment/getstatus with payment_id and the stored service id through
        /// WebRequest. GetResponse throws a WebException on error statuses, so only successful
        /// responses reach deserialization.
        /// </summary>
        public PaymentStatusResponceModel CheckPaymentStatus(string payment_id)
        {

            var httprequest = System.Net.WebRequest.Create($"{System.Configuration.ConfigurationManager.AppSettings["Bank"]}/v3/payment/getstatus");
            httprequest.Headers.Add("authorization", GetAuthorizationValue());
            httprequest.ContentType = "application/json";
            httprequest.Method = "POST";

            // Uses reflection on non-public members to switch off write-stream buffering for this
            // request. If the HttpBehaviour property or the _AllowWriteStreamBuffering field is
            // absent, the chained calls throw NullReferenceException.
            var behaviour = httprequest.GetType().GetProperty("HttpBehaviour", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(httprequest);

            behaviour.GetType().GetField("_AllowWriteStreamBuffering", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue
            (behaviour, false);

            PaymentStatusRequesModel paymentStatusRequesModel = new PaymentStatusRequesModel();
            paymentStatusRequesModel.payment_id = payment_id;

            paymentStatusRequesModel.service_id = UzumBankDataService.MerchanrServiceId;
            var requestJsonString = JsonConvert.SerializeObject(paymentStatusRequesModel);

            // The body is written after the headers and method are set, and disposing the writer
            // closes the request stream before GetResponse is called.
            using (var streamWriter = new StreamWriter(httprequest.GetRequestStream()))
            {
                streamWriter.Write(requestJsonString);
            }
            // The response and the reader are both disposed once the model is deserialized.
            using (var httpresponse = (HttpWebResponse)httprequest.GetResponse())
            using (StreamReader sr = new StreamReader(httpresponse.GetResponseStream()))
            {
                return serializer.Deserialize<PaymentStatusResponceModel>(new JsonTextReader(sr));
            }
        }

        /// <summary>
        /// Cancels a payment in full through v2/payment/P2P/cancel, sending payment_id with the
        /// stored service id. It follows PaymentQRPass's send and parse path but has no null check,
        /// so an empty body returns null.
        /// </summary>
        public CancelPaymentResponceModel CancelPayment(string payment_id)
        {

            var request = new CanselPaymentRequestModel();
            request.payment_id = payment_id;
            request.service_id = UzumBankDataService.MerchanrServiceId;
            uri = new Uri($"{System.Configuration.ConfigurationManager.AppSettings["Bank"]}/v2/payment/P2P/cancel");
            var json = JsonConvert.SerializeObject(request);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.Add("device-type", "application/json");
            requestMessage.Headers.TryAddWithoutValidation("authorization", GetAuthorizationValue());

            var response = client.SendAsync(requestMessage).Result;

            StreamReader sr = new StreamReader(response.Content.ReadAsStreamAsync().Result);
            
            return serializer.Deserialize<CancelPaymentResponceModel>(new JsonTextReader(sr));
        }

        /// <summary>
        /// Cancels part of a payment. The request carries only payment_id and amountTiyn, is posted
        /// to v2/payment/P2P/cancel/partial, and is parsed into the same model as a full cancel.
        /// </summary>
        public CancelPaymentResponceModel CancelPaymentPartial(string payment_id, long amountTiyn)
        {
            var request = new CancelPaymentPartialRequestModel();
            request.payment_id = payment_id;
            request.amount = amountTiyn;
            uri = new Uri($"{System.Configuration.ConfigurationManager.AppSettings["Bank"]}/v2/payment/P2P/cancel/partial");
            var json = JsonConvert.SerializeObject(request);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.Add("device-type", "application/json");
            requestMessage.Headers.TryAddWithoutValidation("authorization", GetAuthorizationValue());

            var response = client.SendAsync(requestMessage).Result;

            StreamReader sr = new StreamReader(response.Content.ReadAsStreamAsync().Result);
            
            return serializer.Deserialize<CancelPaymentResponceModel>(new JsonTextReader(sr));
        }

        /// <summary>
        /// Sends a payment's receipt URL, qrCodeUrl as fiscal_url, to the Fiscal service's
        /// data/send/without-bearer endpoint, still signed with the bank authorization header.
        /// </summary>
        public SendFiskalDataWithoutBearerResponce SendFiskalDataWithoutBearer(string payment_id, string qrCodeUrl)
        {
            var request = new SendingFiscalCheckRequestModel();
            request.payment_id = payment_id;
            request.fiscal_url = qrCodeUrl;
            uri = new Uri($"{System.Configuration.ConfigurationManager.AppSettings["Fiscal"]}/data/send/without-bearer");

            var json = JsonConvert.SerializeObject(request);
            var content = new StringContent(json, Encoding.UTF8, "application/json");

            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.Add("device-type", "application/json");
            requestMessage.Headers.TryAddWithoutValidation("authorization", GetAuthorizationValue());

            // GetAwaiter().GetResult() blocks like .Result but rethrows the original exception
            // instead of an AggregateException.
            var response = client.SendAsync(requestMessage).GetAwaiter().GetResult();

            StreamReader sr = new StreamReader(response.Content.ReadAsStreamAsync().GetAwaiter().GetResult());

            return serializer.Deserialize<SendFiskalDataWithoutBearerResponce>(new JsonTextReader(sr));
        }


        /// <summary>
        /// Builds the header value serviceUserId:hash:timestamp, where hash is the SHA-1 of the
        /// timestamp string followed directly by the secret key. A fresh timestamp is taken on
        /// every call.
        /// </summary>
        private string GetAuthorizationValue()
        {
            // Casting DateTime.Now applies the local offset, so the result is milliseconds since
            // the Unix epoch in UTC whatever the machine time zone. The unit is milliseconds, not
            // seconds.
            var secondsSinceEpoch = ((DateTimeOffset)DateTime.Now).ToUnixTimeMilliseconds().ToString();
            var hash = GetHash($"{secondsSinceEpoch}{UzumBankDataService.MerchantSecretKey}");
            // Example: user id u1 and timestamp 123 give u1:<40 hex chars>:123, with the same
            // timestamp string that went into the hash.
            return $"{UzumBankDataService.MerchantServiceUserId}:{hash}:{secondsSinceEpoch}";
        }

        /// <summary>
        /// Hex-encodes the SHA-1 digest of the input's ASCII bytes. Non-ASCII characters in the
        /// secret key become '?' before hashing.
        /// </summary>
        private string GetHash(string secondsSinceEpochAndSecretKey)
        {
            var sha1 = System.Security.Cryptography.SHA1.Create();
            sha1.ComputeHash(Encoding.ASCII.GetBytes(secondsSinceEpochAndSecretKey));
            if (sha1.Hash == null)
                return string.Empty;
            byte[] s = sha1.Hash;
            var sb = new StringBuilder();
            foreach (byte b in s)
            {
                // Each of the 20 digest bytes becomes two lowercase hex digits, for example 10 ->
                // 0a and 255 -> ff, giving 40 characters.
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }


    }
}
