/*
 * Wraps a receipts API that is reached by JSON POST requests to one endpoint, read from the
 * PaymeUrl app setting when the instance is built. Each public method builds a request model
 * holding a numeric id and the operation's parameters, and serializes it with Json.NET. It sends
 * the body with a no-cache header and an X-Auth header built from the instance's credentials. It
 * then blocks until the reply arrives and deserializes the body into the matching response model.
 * One HttpClient, one Random and one JsonSerializer serve all calls, and the requestMessage field
 * is replaced on each call. Only ReceiptsCreate checks the reply for an error; the other methods
 * hand back the parsed model as it came.
 */
using Newtonsoft.Json;
using PaymeLibrary.RequestModels;
using PaymeLibrary.ResponceModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace PaymeLibrary
{
    public class PaymeManager
    {
        /// <summary>
        /// Replaced with a new message on every call, so it only ever holds the most recent
        /// request.
        /// </summary>
        private HttpRequestMessage requestMessage;
        /// <summary>
        /// Every method posts to this one address; the request body is the only thing that differs
        /// between operations.
        /// </summary>
        private Uri uri;
        /// <summary>
        /// Used only to read replies; request bodies go through the static
        /// JsonConvert.SerializeObject instead.
        /// </summary>
        private readonly JsonSerializer serializer;
        private HttpClient client;
        /// <summary>
        /// Supplies request ids when the caller passes 0; Next(1, int.MaxValue) yields 1 through
        /// int.MaxValue - 1, so a generated id is never 0.
        /// </summary>
        private Random rnd;
        private readonly string merchantId;
        private readonly string secretKey;

        /// <summary>
        /// Stores the credentials globally and on this instance; every request reads this
        /// instance's copy through GetXAuthValue.
        /// </summary>
        public PaymeManager(string merchanId, string secretKey, string INN)
        {
            // These static slots are process-wide, so each new instance overwrites the values an
            // earlier one set; the requests themselves use the instance fields assigned below.
            DataService.INN = INN;
            DataService.MerchantId = merchanId;
            DataService.SecretKey = secretKey;
            this.merchantId = merchanId;
            this.secretKey = secretKey;

            serializer = new JsonSerializer();
            client = new HttpClient();
            // If the PaymeUrl setting is missing, this gives null and the Uri constructor throws,
            // so no instance can be built without it.
            uri = new Uri(System.Configuration.ConfigurationManager.AppSettings["PaymeUrl"]);
            rnd = new Random();
        }

        /// <summary>
        /// Creates a receipt for an amount in tiyn and returns only the nested receipt; an error
        /// reply throws with the API's message.
        /// </summary>
        public ReceiptsCreateResponceReceipt ReceiptsCreate(long AmmountTiyn, List<ReceiptsCreateDetailItem> Items = null,int requestId = 0)
        {
            // A requestId of 0 means pick one at random, while 42, for example, is sent as 42. The
            // amount goes out unchanged in tiyn, so 1,500 sum is passed as 150000.
            var body = new RequestModels.ReceiptsCreateRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsCreateParamsModel
                {
                    amount = AmmountTiyn,
                    account = new RequestModels.Account
                    {
                        order_id = "123"
                    },
                    detail = new RequestModels.ReceiptsCreateDetail
                    {
                        items = Items
                    }
                }
            };


            // Serialized as UTF-8 JSON with Json.NET's default settings; the id and params shape
            // comes from the request model.
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            // A new message is built for each call because HttpClient refuses to send the same
            // HttpRequestMessage twice.
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            // X-Auth carries the id:key pair as plain text, with no encoding applied.
            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            // Blocks the calling thread until the reply arrives; GetAwaiter().GetResult() rethrows
            // a failure as its own exception rather than wrapping it in an AggregateException.
            var result = client.SendAsync(requestMessage).GetAwaiter().GetResult();


            // The HTTP status code is not examined; whatever body comes back is fed to the
            // deserializer.
            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().GetAwaiter().GetResult());

            var responce = serializer.Deserialize<ResponceModels.ReceiptsCreateResponceModel>(new JsonTextReader(stream));
            // Error is checked before Result is read; the thrown exception carries a fixed prefix
            // followed by the API's message.
            if (responce.Error != null) throw new Exception("Ошибка в создание чека: " + responce.Error.message);
            return responce.Result.Receipt;
            
        }

        /// <summary>
        /// Credentials come from this instance, as given to its constructor.
        /// </summary>
        private string GetXAuthValue()
        {
            // With merchantId "m1" and secretKey "k1", the value is "m1:k1". A null credential
            // concatenates as an empty string, giving ":k1" or "m1:".
            return merchantId + ":" + secretKey;
        }

        /// <summary>
        /// Sends a receipt id and a token, then returns the whole parsed reply without checking it
        /// for an error, so callers must inspect the model themselves.
        /// </summary>
        public ReceiptsPayResponceModel ReceiptsPay(string id, string token, int requestId = 0)
        {
            var body = new RequestModels.ReceiptsPayRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsPayParams
                {
                    id = id,
                    token = token
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            var result = client.SendAsync(requestMessage).GetAwaiter().GetResult();


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().GetAwaiter().GetResult());

            return serializer.Deserialize<ReceiptsPayResponceModel>(new JsonTextReader(stream));
        }

        /// <summary>
        /// Sends only the receipt id and returns the parsed reply as it came; ReceiptsChek and
        /// ReceiptsGet build the same one-field body with their own model types.
        /// </summary>
        public ReceiptsCancelResponceModel ReceiptsCancel(string id, int requestId = 0)
        {
            var body = new RequestModels.ReceiptsCancelRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsCancelParamsModel
                {
                    id = id
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            // Unlike the Create and Pay methods, this method and those below use .Result, so a
            // failed send surfaces wrapped in an AggregateException.
            var result = client.SendAsync(requestMessage).Result;


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().Result);

            return serializer.Deserialize<ReceiptsCancelResponceModel>(new JsonTextReader(stream));
        }

        /// <summary>
        /// Same pipeline and unchecked reply as ReceiptsCancel, typed as a check request.
        /// </summary>
        public ReceiptsChekResponceModel ReceiptsChek(string id, int requestId = 0)
        {
            var body = new RequestModels.ReceiptsChekRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsChekParamsModel
                {
                    id = id
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            var result = client.SendAsync(requestMessage).Result;


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().Result);

            return serializer.Deserialize<ReceiptsChekResponceModel>(new JsonTextReader(stream));
        }

        /// <summary>
        /// Same pipeline and unchecked reply as ReceiptsCancel, typed as a get request.
        /// </summary>
        public ReceiptsGetResponceModel ReceiptsGet(string id, int requestId = 0)
        {
            var body = new RequestModels.ReceiptsGetRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsGetParamsModel
                {
                    id = id
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            var result = client.SendAsync(requestMessage).Result;


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().Result);

            return serializer.Deserialize<ReceiptsGetResponceModel>(new JsonTextReader(stream));
        }

        /// <summary>
        /// from, to, offset and count are passed through without any range check; count defaults to
        /// 50 when omitted.
        /// </summary>
        public ReceiptsGetAllResponceModel ReceiptsGetAll(long from, long to, int offset, int count = 50, int requestId = 0)
        {
            var body = new RequestModels.ReceiptsGetAllRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsGetAllParamsModel
                {
                    count = count,
                    from = from,
                    offset = offset,
                    to = to
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            var result = client.SendAsync(requestMessage).Result;


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().Result);

            return serializer.Deserialize<ReceiptsGetAllResponceModel>(new JsonTextReader(stream));
        }

        /// <summary>
        /// paymeReceptId becomes params.id and identifies the receipt, while virtualFiskalModuleId
        /// is sent as fiscal_data.receipt_id.
        /// </summary>
        public ReceiptsSetFiscalDataResponceModel ReceiptsSetFiscalData(
            string paymeReceptId,
            int virtualFiskalModuleId,
            string qr_code_url,
            int? status_code = null,
            string message = null,
            string terminal_id = null,
            string date = null,
            string fiscal_sign = null,
            int requestId = 0
        )
        {
            // A null status_code is sent as 0, while 5, for example, is sent as 5; omitted
            // optional strings stay null in the model.
            var body = new RequestModels.ReceiptsSetFiscalDataRequestModel
            {
                id = requestId == 0 ? rnd.Next(1, int.MaxValue) : requestId,
                @params = new RequestModels.ReceiptsSetFiscalDataParams
                {
                    id = paymeReceptId,
                    fiscal_data = new RequestModels.ReceiptsSetFiscalDataRequestFiscalData
                    {
                        date = date,
                        fiscal_sign = fiscal_sign,
                        message = message,
                        qr_code_url = qr_code_url,
                        receipt_id = virtualFiskalModuleId,
                        terminal_id = terminal_id,
                        status_code = status_code ?? 0
                    }
                }
            };


            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            requestMessage = new HttpRequestMessage(HttpMethod.Post, uri);

            requestMessage.Content = content;
            requestMessage.Headers.Clear();
            requestMessage.Headers.CacheControl = new CacheControlHeaderValue { NoCache = true };

            requestMessage.Headers.Add("X-Auth", GetXAuthValue());

            var result = client.SendAsync(requestMessage).Result;


            var stream = new System.IO.StreamReader(result.Content.ReadAsStreamAsync().Result);

            // Returns the parsed reply unchecked, as every method except ReceiptsCreate does.
            return serializer.Deserialize<ReceiptsSetFiscalDataResponceModel>(new JsonTextReader(stream));
        }
    }
}
