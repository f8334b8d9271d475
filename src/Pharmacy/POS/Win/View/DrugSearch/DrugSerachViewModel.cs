/*
 * Looks up products by name in a local SQL database and asks a remote HTTP API which nearby
 * business partners hold stock of a chosen product. The view model's constructor builds one static
 * HttpClient shared by all instances, logs in through POST and stores the returned token as a
 * Bearer header, so construction must succeed before Get or Search is called. ProductSearchLocal
 * fills ProductSearchResult from the database, Search fills Items from the API, and each then
 * raises a property-changed notification. The other classes are the shapes of the SQL rows, the
 * login body and the JSON reply.
 */
using Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Pharmacy.POS.Win.View.DrugSearch
{
    class DrugSerachViewModel : BaseViewModel
    {
        /// <summary>
        /// Login body sent to api/service/authenticate; it is built in the constructor and used
        /// only there.
        /// </summary>
        private Credentials credentials;
        private string _apiAddress;

        /// <summary>
        /// Only an instance created while the shared client is null logs in; later instances reuse
        /// that client and its token. The base address comes from the DrugSearchUrl app setting, so
        /// if the setting is missing, new Uri throws.
        /// </summary>
        public DrugSerachViewModel(System.ComponentModel.ISynchronizeInvoke synchronizeInvoke) : base(synchronizeInvoke)
        {
            this.credentials = new Credentials
            {
                HardwareId = "",
                AppVersion = "",
                Password = "",
                SapCode = ""
            };

            _apiAddress = System.Configuration.ConfigurationManager.AppSettings["DrugSearchUrl"];
            this.Items = new List<ProductsInBusinessPartnerNearbyDto>();
            if (_httpClient == null)
            {
                _httpClient = new HttpClient
                {
                    BaseAddress = new Uri(this._apiAddress)
                };
                _httpClient.DefaultRequestHeaders.Accept.Clear();
                _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                string token;
                try
                {
                    token = POST<string>("api/service/authenticate", this.credentials);
                }
                catch
                {
                    // Resetting the static client after a failed login lets the next view model
                    // retry from scratch instead of reusing a client that has no Bearer header.
                    _httpClient = null;
                    throw;
                }
                _httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);
            }
        }

        /// <summary>
        /// Static, so the token set by the first successful constructor is shared by every instance
        /// for the life of the process.
        /// </summary>
        private static HttpClient _httpClient;

        /// <summary>
        /// Synchronous: blocks on .Result for both the send and the body read. A non-success status
        /// throws with the raw response body as the message. Otherwise the body is deserialized as
        /// T, for example the token string during login.
        /// </summary>
        internal T POST<T>(string query, object content)
        {
            var jsonContent = new StringContent(JsonConvert.SerializeObject(content, new JsonSerializerSettings
            {
                DateTimeZoneHandling =
                    DateTimeZoneHandling.Local
            }),
              Encoding.UTF8,
              "application/json");

            var response = _httpClient.PostAsync(query, jsonContent).Result;
            var resultJson = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(resultJson);
            }

            var result = JsonConvert.DeserializeObject<T>(resultJson);

            return result;
        }


        /// <summary>
        /// Async counterpart for GET requests, with the same rule: any non-success status throws,
        /// carrying the body text.
        /// </summary>
        internal async Task<T> Get<T>(string queryString)
        {

            var response = await _httpClient.GetAsync(queryString);

            var resultJson = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(resultJson);
            }

            var result = JsonConvert.DeserializeObject<T>(resultJson);

            return result;
        }




        private List<ProductsInBusinessPartnerNearbyDto> _items;
        private List<ProductSearchResul> _productSearchResult;

        public List<ProductsInBusinessPartnerNearbyDto> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        public List<ProductSearchResul> ProductSearchResult
        {
            get
            {
                return _productSearchResult;
            }
            set
            {
                _productSearchResult = value;
            }
        }

        public void ProductSearchLocal(string productName)
        {
            using (SqlConnection connection = GetConnection())
            {
                // A null name becomes empty, so the pattern is '%%' and every product with a
                // non-null name is returned. Distinct collapses identical rows.
                ProductSearchResult = connection.Query<ProductSearchResul>(@"Select distinct p.SapCode, p.Name [ProductName], f.Name [FactoryName] from product p
                                                                  left join factory f on f.idfactory = p.idfactory
                                                                  where p.Name like '%' + @productName + '%'", new { productName = productName ?? string.Empty }).ToList();
            }
            // Raised after the connection is disposed; the property setter raises nothing itself.
            RaisePropertyChanged(nameof(ProductSearchResult));

        }

        public async Task Search(string productSapCode)
        {
            // The partner code comes from the current session organization, and productSapCode is
            // inserted into the query string as given.
            var query = $"api/v1/BonusSystem/GetLeftoverProductsInDrugStoreByProductSapCode/?businessPartnerSapCode={SessionManager.Organization.SapCode}&productSapCode={productSapCode}";
            var result = await Get<ProductSearchResult>(query);
            if (result.ok)
            {
                this.Items = result.data;
            }
            else
            {
                // On failure the list is emptied and listeners are notified before throwing, so a
                // view bound to Items keeps no rows from an earlier search.
                this.Items.Clear();
                this.RaisePropertyChanged(nameof(Items));
                throw new Exception($"resut.{result.error}");
            }
            this.RaisePropertyChanged(nameof(Items));
        }
    }


    public class ProductSearchResul
    {
        public string SapCode { get; set; }
        public string ProductName { get; set; }
        public string FactoryName { get; set; }

        /// <summary>
        /// Example: ProductName "Aspirin" and FactoryName "X" give "Aspirin[X]"; a null factory
        /// name gives "Aspirin[]".
        /// </summary>
        public string ProductNameDisplay { get { return this.ProductName + "[" + this.FactoryName + "]"; } }
    }

    public class Credentials
    {
        public string SapCode { get; set; }
        public string Password { get; set; }
        public string HardwareId { get; set; }
        public string AppVersion { get; set; }
    }

    /// <summary>
    /// Envelope of the API reply: when ok is true, data holds the rows; otherwise error carries the
    /// message that Search puts into its exception.
    /// </summary>
    public class ProductSearchResult
    {
        public bool ok { get; set; }
        public List<ProductsInBusinessPartnerNearbyDto> data { get; set; }
        public string error { get; set; }
    }

    /// <summary>
    /// One row of the nearby-stock answer. The DisplayName attributes supply display labels, and
    /// Distance has none, leaving DistanceDisplay as its labelled form.
    /// </summary>
    public sealed class ProductsInBusinessPartnerNearbyDto
    {
        [DisplayName("Название")]
        public string Name { get; set; }

        [DisplayName("Официальное название")]
        public string OfficialName { get; set; }

        [DisplayName("Телефон")]
        public string Phone { get; set; }

        [DisplayName("Время работы")]
        public string WorkTime { get; set; }

        [DisplayName("Адрес (узб.)")]
        public string Line_Uz { get; set; }

        [DisplayName("Ориентир (узб.)")]
        public string Landmark_Uz { get; set; }

        [DisplayName("Наименование товара")]
        public string ProductName { get; set; }

        [DisplayName("SAP код товара")]
        public string ProductSapCode { get; set; }

        [DisplayName("Название производителя")]
        public string FactoryName { get; set; }

        [DisplayName("Цена")]
        public decimal Price { get; set; }

        [DisplayName("Количество")]
        public decimal Quantity { get; set; }

        public double Distance { get; set; }

        [DisplayName("Расстояние (км)")]
        public string DistanceDisplay
        {
            get
            {
                // Zero or negative distances show as blank. Otherwise the value is divided by 100
                // and rounded to three decimals: Distance 250 gives 2.5 км and 1234.5678 gives
                // 12.346 км, formatted with the current culture.
                if (this.Distance > 0)
                {
                    var distance = Math.Round(((this.Distance) / 100.0), 3);

                    // A positive Distance below 0.001 also yields blank; this test uses the raw
                    // value, not the rounded one.
                    if (this.Distance < 0.001)
                    {
                        return string.Empty;
                    }
                    return distance + " км";
                }

                return string.Empty;
            }
        }
    }
}
