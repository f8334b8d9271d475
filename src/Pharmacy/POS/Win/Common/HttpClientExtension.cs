/*
 * Blocking JSON helpers for HttpClient: request bodies are serialized with Json.NET as UTF-8
 * application/json, and each call waits on the task's Result instead of awaiting it.
 */
using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace Pharmacy.POS.Win.Common
{
    public static class HttpClientExtension
    {
        public static HttpResponseMessage PostAsyncAsJson(this HttpClient client, string query, object content)
        {
            var stringContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

            // Returns the raw response without checking its status, so the caller must inspect it.
            return client.PostAsync(query, stringContent).Result;
        }

        public static T PostAsyncAsJson<T>(this HttpClient client, string query, object content)
        {
            var stringContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");

            var response = client.PostAsync(query, stringContent).Result;

            var stringResponse = response.Content.ReadAsStringAsync().Result;

            // The body is read before the status check so that a failure can carry it, as in
            // "NotFound: <body>". On success the same text is deserialized into T.
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception($"{response.StatusCode}: {stringResponse}");
            }
            else
            {
                return JsonConvert.DeserializeObject<T>(stringResponse);
            }
        }

        public static T Get<T>(this HttpClient client, string query)
        {
            var response = client.GetAsync(query).Result;

            var stringResponse = response.Content.ReadAsStringAsync().Result;

            // Failure and success are handled the same way as in the generic POST helper.
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception($"{response.StatusCode}: {stringResponse}");
            }
            else
            {
                return JsonConvert.DeserializeObject<T>(stringResponse);
            }
        }
    }
}
