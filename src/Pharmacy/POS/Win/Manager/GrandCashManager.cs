/*
 * Calls a remote cashier HTTP API at a configured base URL in two ways. It looks up a customer by
 * code and stores the returned profile in the MarketingUsers table against a receipt GUID. It also
 * posts sale receipts. Each call builds its own HttpClient with the key headers, blocks on Result,
 * and hands a request/response record to HttpRequestResponseLogger under the shared static logging
 * directory, with the secret masked as "***". The constructor makes sure that directory exists.
 * The static Log writes one timestamped text file per call, and it compacts JSON bodies through
 * NormalizeJsonForLog.
 */
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pharmacy.POS.Win.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Text;
using System.IO;

namespace Pharmacy.POS.Win.Manager
{
    class GrandCashManager
    {
        #region Properties

        /// <summary>
        /// Read from the GrandCashUrl app setting when the instance is created. If the key is
        /// absent this is null, and the string concatenations below then produce just the relative
        /// path.
        /// </summary>
        readonly string baseUrl = System.Configuration.ConfigurationManager.AppSettings["GrandCashUrl"];
        /// <summary>
        /// Sent as the Key-Id header on every request and written to the log in plain form.
        /// </summary>
        readonly string keyId = "YOUR_KEY_ID"; //APP SETTINGS
        /// <summary>
        /// Sent as the Key-Secret header, but written to the log only as "***".
        /// </summary>
        readonly string keySecret = "YOUR_KEY_SECRET"; //APP SETTINGS

        /// <summary>
        /// Root directory string for GrandCash logging
        /// </summary>
        public static string rootDirectoryForLogging { get; set; } 
            = @"C:\Program Files (x86)\Pill Pos\";

        #endregion

        #region Costructors

        /// <summary>
        /// Any failure to create the logging directory, such as missing permissions, throws from
        /// here, so no instance is produced.
        /// </summary>
        public GrandCashManager()
        {
            CheckRootDirectory();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks root directory and if its not exists - creates it
        /// </summary>
        private void CheckRootDirectory()
        {
            // The path is static and settable, so every instance shares it. Changing it after
            // construction does not create the new directory. DirectoryInfo.Create also creates
            // any missing parent folders.
            var info = new DirectoryInfo(rootDirectoryForLogging);
            if (!info.Exists)
            {
                info.Create();
            }
        }

        #endregion

        /// <summary>
        /// Возвращает информацию о пользователе по коду
        /// </summary>
        /// <param name="code">Код пользователя</param>
        /// <returns></returns>
        public CheckUserCodeSuccesResponceModel CheckUserCode(string code, Guid DocumentCheckGuid)
        {
            // Stays null on a non-success status, a database error or any exception, so null is
            // the caller's only failure signal.
            CheckUserCodeSuccesResponceModel result = null;

            try
            {
                string url = baseUrl + "/cashier/checkUserCode";

                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Add("Key-Id", keyId);
                    httpClient.DefaultRequestHeaders.Add("Key-Secret", keySecret);
                    // The customer code travels as a header, and the body is just an empty JSON
                    // object.
                    httpClient.DefaultRequestHeaders.Add("Code", code);

                    string cont = "{}";

                    var content = new StringContent(cont, Encoding.UTF8, "application/json");

                    JsonConvert.SerializeObject(cont, Newtonsoft.Json.Formatting.Indented);
                    var response = httpClient.PostAsync(url, content).Result;

                    var responseContent = response.Content.ReadAsStringAsync().Result;

                    // Only headers are logged for this call, because the request body carries
                    // nothing.
                    var data = new Dictionary<string, string>();
                    data.Add("Key-Id", keyId);
                    data.Add("Key-Secret", "***");
                    data.Add("Code", code);

                    // A response body that is not valid JSON makes DeserializeObject throw here.
                    // The outer catch then returns null before any database insert.
                    HttpRequestResponseLogger.Log(rootDirectoryForLogging, url, HttpMethodType.Post, data, null,
                        (int)response.StatusCode, JsonConvert.DeserializeObject(responseContent), "CheckUserCode", "GrandCash");



                    if (response.IsSuccessStatusCode)
                    {
                        var model = JsonConvert.DeserializeObject<CheckUserCodeSuccesResponceModel>(responseContent);

                        // The insert runs before result is set. If it fails, the catch leaves
                        // result null even though the server accepted the code. The statement does
                        // not look for an existing row, so repeated calls for one
                        // DocumentCheckGuid each insert another row.
                        using (SqlConnection connection = new SqlConnection(AppSettings.ConnectionString))
                        {
                            var obj = new
                            {
                                DocumentCheckGuid = DocumentCheckGuid,
                                UserCode = model.Id,
                                FirstName = model.FirstName,
                                LastName = model.LastName,
                                Phone = model.Phone,
                                Cashback = model.Cashback
                            };

                            string sql = @"
                               INSERT INTO MarketingUsers(DocumentCheckGuid, UserCode, FirstName, LastName, Phone, Cashback)
                               VALUES (@DocumentCheckGuid, @UserCode, @FirstName, @LastName, @Phone, @Cashback)
                            ";

                            connection.Execute(sql, obj);
                        }

                        result = model;
                    }
                    else
                    {
                        // Only the Russian text of the error description is passed on as a
                        // warning, and only when both the error object and its description exist.
                        var errorResp = JsonConvert.DeserializeObject<CheckUserCodeErrorResponceModel>(responseContent);

                        if (errorResp != null && errorResp.description != null)
                        {
                            LoggerManager.Warning(errorResp.description.ru);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                ex.ToString();
                // Every exception ends here and is logged, so callers never see it.
                LoggerManager.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Отправляет информацию о продаже
        /// </summary>
        /// <param name="requsteModel"></param>
        public void CreateCheque(CreateChequeRequsteModel requsteModel)
        {
            // Unlike CheckUserCode, this method has no try/catch. Network failures, database-free
            // deserialization errors and the explicit throw below all reach the caller.
            string url = baseUrl + "/cashier/createCheque";

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Key-Id", keyId);
                httpClient.DefaultRequestHeaders.Add("Key-Secret", keySecret);
                var jsonContent = JsonConvert.SerializeObject(requsteModel);


                JsonConvert.SerializeObject(requsteModel, Newtonsoft.Json.Formatting.Indented);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");
                var response = httpClient.PostAsync(url, content).Result;


                var data = new Dictionary<string, string>();
                data.Add("Key-Id", keyId);
                data.Add("Key-Secret", "***");

                var responseContent = response.Content.ReadAsStringAsync().Result;

                // The request model is logged as an object, and the headers are logged with the
                // secret masked.
                HttpRequestResponseLogger.Log(rootDirectoryForLogging, url, HttpMethodType.Post, data, requsteModel,
                      (int)response.StatusCode, JsonConvert.DeserializeObject(responseContent), "CreateCheque", "GrandCash");

                if (!response.IsSuccessStatusCode)
                {
                    // A non-success status becomes a generic Exception whose message carries the
                    // raw response body, so callers can show it to the user.
                    throw new Exception("Ошибка при отправке информации о продаже:" + Environment.NewLine + responseContent);
                }
            }
        }



        public static void Log(string url, string method, IDictionary<string, string> headers, string requestBody,
          int responseStatusCode, string responseBody, string methodName)
        {

            // Underscores stand in for colons, which Windows file names cannot hold. Millisecond
            // precision keeps names apart, but two calls with the same methodName in the same
            // millisecond overwrite one file, because append is false.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss fff");

            string logFileName = methodName + " (" + dateTime + ").txt";
            string logFilePath = Path.Combine(rootDirectoryForLogging, logFileName);

            var normalizedResponseBody = NormalizeJsonForLog(responseBody);
            var normalizedRequestBody = NormalizeJsonForLog(requestBody);

            using (var streamWriter = new StreamWriter(logFilePath, false, Encoding.UTF8))
            {
                streamWriter.WriteLine("URL: " + url);
                streamWriter.WriteLine("METHOD: " + method);

                if (headers != null && headers.Count > 0)
                {
                    streamWriter.WriteLine("HEADERS:");

                    foreach (var kvp in headers)
                    {
                        streamWriter.WriteLine("    " + kvp.Key + ": " + kvp.Value);
                    }
                }

                streamWriter.WriteLine();

                // A null requestBody comes back from NormalizeJsonForLog as null. Null is not
                // equal to "", so a "REQUEST BODY: " line with nothing after it is still written.
                // An empty string skips the block.
                if (normalizedRequestBody != "")
                {
                    streamWriter.WriteLine("REQUEST BODY: " + normalizedRequestBody);
                    streamWriter.WriteLine();
                }

                streamWriter.WriteLine("RESPONSE STATUS CODE: " + responseStatusCode.ToString());
                streamWriter.WriteLine("RESPONSE BODY: " + normalizedResponseBody);
            }

        }

        /// <summary>
        /// Parses the text and writes it back without indentation, which turns pretty-printed JSON
        /// into one line. Anything that fails to parse, including null, is returned unchanged.
        /// </summary>
        private static string NormalizeJsonForLog(string json)
        {
            // Попытка нормализовать только если это валидный JSON
            try
            {
                // Parse JSON -> JToken
                var token = Newtonsoft.Json.Linq.JToken.Parse(json);

                var sb = new StringBuilder();
                using (var sw = new StringWriter(sb))
                using (var writer = new JsonTextWriter(sw))
                {
                    writer.Formatting = Formatting.None; // компактный JSON для логов
                    writer.StringEscapeHandling = StringEscapeHandling.Default; // избежать кодирования кириллицы
                    token.WriteTo(writer);
                }

                return sb.ToString();
            }
            catch
            {
                // Если не JSON — возвращаем как есть (чтобы не ломать логирование)
                return json;
            }
        }
    }
}
