/*
 * Sends requests to the Click API through one shared HttpClient and signs each request with an
 * auth value built from the merchant user id, a SHA-1 digest and a Unix timestamp. Merchant values
 * are read from ClickPassMerchantInfo, so they must be set beforehand, as the ClickManager
 * constructor does.
 */
using Newtonsoft.Json;

using System;


using System.IO;


using System.Net.Http;

using System.Security.Cryptography;

using System.Text;



namespace ClickLibrary.Services

{
    public static class APIservice

    {

        private static HttpClient client;

        /// <summary>
        /// Read from the ClickUrl app setting on every access, so it is null if that key is
        /// missing.
        /// </summary>
        public static string MainUrl => System.Configuration.ConfigurationManager.AppSettings["ClickUrl"];



        static APIservice() => client = new HttpClient();



        /// <summary>

        /// Отправка запроса

        /// </summary>

        public static JsonTextReader CallApi(HttpRequestMessage requestMessage)

        {

            // Any headers the caller set are dropped, so only the two added below are sent.
            requestMessage.Headers.Clear();

            requestMessage.Headers.Add(Localization.Double_0_______________8e9__,Localization.Double_1_aMALQ);

            requestMessage.Headers.Add(Localization.APIservice_CallApi_Authorization, GetAuthValue());

            // Both .Result calls block the calling thread until the response arrives, and the
            // reader wraps the body whatever the status code.
            JsonTextReader reader = new JsonTextReader(new StreamReader(client.SendAsync(requestMessage).Result.Content.ReadAsStreamAsync().Result));

            return reader;

        }



        /// <summary>

        ///  Расчет значения заголовка Auth

        /// </summary>

        /// <returns>Значение Auth</returns>

        private static string GetAuthValue()

        {

            // Converting local DateTime.Now to DateTimeOffset keeps its offset, so this still
            // gives UTC epoch seconds.
            var timestamp = ((DateTimeOffset)DateTime.Now).ToUnixTimeSeconds().ToString();

            // The hash covers the timestamp followed by the secret key, and that same timestamp is
            // also placed in the returned value.
            var digest = GetDigest(timestamp + ClickPassMerchantInfo.SecretKey);

            return ClickPassMerchantInfo.MerchantUserId + Localization.APIservice_GetAuthValue________ + digest + Localization.APIservice_GetAuthValue________ + timestamp;

        }



        /// <summary>

        /// Сгенерировать SHA-1 хеш

        /// </summary>

        private static string GetDigest(string secondsSinceEpochAndSecretKey)

        {

            var sha1 = SHA1.Create();

            sha1.ComputeHash(Encoding.ASCII.GetBytes(secondsSinceEpochAndSecretKey));

            if (sha1.Hash == null) return string.Empty;



            byte[] result = sha1.Hash;

            var strBuilder = new StringBuilder();

            foreach (var b in result)

            {

                // Each of the 20 hash bytes is formatted and appended in order.
                strBuilder.Append(b.ToString(Localization.APIservice_GetDigest_x2));

            }

            return strBuilder.ToString();

        }

    }

}
