// Stands in for the transport of the OFD CashApp client library (fiscal module version 3): each manager
// posts {"jsonrpc":"2.0","id":n,"method":...,"params":{...}} to the module's address and reads "result"
// or "error" into the caller's model.
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OFD.CashApp.Logics.Base
{
    public abstract class JsonRpcManagerBase
    {
        private static readonly HttpClient Http = new HttpClient();
        private static int lastId;
        private readonly Uri address;

        protected JsonRpcManagerBase(string address)
        {
            // An address that is not absolute ("FMInfo", "", "1.0") reaches no module and fails here.
            this.address = new Uri(address, UriKind.Absolute);
        }

        /// <summary>
        /// One call. A JSON-RPC error is thrown with the module's message when throwOnError is set;
        /// otherwise it is left in the model's Error for the caller.
        /// </summary>
        protected TModel Call<TModel>(string method, object parameters, bool throwOnError)
        {
            var request = new { jsonrpc = "2.0", id = Interlocked.Increment(ref lastId), method, @params = parameters ?? new object() };
            var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
            var response = Http.PostAsync(address, content).GetAwaiter().GetResult();
            var text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException($"Fiscal module {address}: {(int)response.StatusCode} {response.ReasonPhrase}");
            var answer = JObject.Parse(text);
            if (throwOnError && answer["error"] is JObject error && error.HasValues)
                throw new Exception((string)error["message"]);
            return answer.ToObject<TModel>();
        }
    }
}
