/*
 * Handles prescription sales at the till by working with a remote prescription service and a local
 * SQL store of open receipts. A receipt is opened with AddNewCheque and its lines are recorded
 * with SaveOrUpdateDMEDLineItem. IssuePrescription then posts every line to check it, and after
 * that puts each line and deletes that line's rows once its put succeeds. DeleteCheque removes the
 * receipt's opened rows only when no item rows remain. Settings, the encrypted token and a cached
 * prescription list are JSON files under RootDirectory, where request and response logs are also
 * written. The HTTP calls share one HttpClient whose Authorization header is reset from the
 * settings file before each request.
 */
namespace Pharmacy.POS.Win.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading.Tasks;
    using Common;
    using Dapper;
    using Newtonsoft.Json;
    using Pharmacy.POS.Win.View.Cheque;

    /// <summary>
    /// Each method opens its own SqlConnection from AppSettings.ConnectionString. Only
    /// SaveOrUpdateDMEDLineItem groups its statements in a transaction, so the other multi-step
    /// methods can stop halfway and leave earlier statements applied.
    /// </summary>
    public class DMEDManager
    {
        /// <summary>
        /// This folder holds the settings file, the prescription cache and the folder passed to
        /// HttpRequestResponseLogger. It ends with a slash, so file names are appended to it
        /// directly.
        /// </summary>
        public readonly string RootDirectory;
        public readonly string SettingsFileName;
        public readonly string PrescriptionsFileName;
        /// <summary>
        /// Every request of this instance uses this client. Its default Authorization header is
        /// overwritten before each call, so each request carries the token that was set last.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// This is read from the DmedUrl app setting when the type is first used. A missing key
        /// leaves it null, and CombineUrl then throws on TrimEnd.
        /// </summary>
        public static string BaseUrl = System.Configuration.ConfigurationManager.AppSettings["DmedUrl"];

        public DMEDManager()
        {
            RootDirectory = AppSettings.LogsPath + "DMED/";
            SettingsFileName = "Settings.json";
            PrescriptionsFileName = "Prescriptions_Data.json";

            // The folder has to exist before anything writes to it, because StreamWriter in
            // SaveSettings and SavePrescriptions throws on a missing directory instead of creating
            // one.
            CheckRootDirectory();
            // Create the HttpClient instance with default settings
            _httpClient = new HttpClient();

            // Add default headers
            _httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            _httpClient.DefaultRequestHeaders.Add("user-agent", "PillPOS/1.0 (zennebex)");
        }

        /// <summary>
        /// This throws when the open-receipt table holds any row, for any receipt, so the caller
        /// gets an exception while any receipt is still open.
        /// </summary>
        internal void CheckUnclosedDMEDCheues()
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                string query = @"SELECT * FROM [DMED_Opened_Cheques]";

                if (conn.Query(query).ToList().Count > 0)
                {
                    throw new Exception("Please Continue With Unfinished Cheques");
                }
            }
        }

        /// <summary>
        /// The receipt must not already have an opened row for this p value. On that duplicate the
        /// method throws before inserting anything.
        /// </summary>
        internal void AddNewCheque(int p, string patientId, Guid documentCheckGuid, int? remaining_count)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var isDMEDCheque = new
                {
                    DocumentCheckGuid = documentCheckGuid,
                    DMED_Settings_Id = p,
                };

                string query2 = @"SELECT * FROM [DMED_Opened_Cheques] WHERE DocumentCheckGuid = @DocumentCheckGuid AND DMED_Settings_Id = @DMED_Settings_Id;";

                // A prescription can be registered on a receipt only once. A second call with the
                // same DocumentCheckGuid and prescription throws, and no row is inserted.
                if (conn.Query(query2, isDMEDCheque).ToList().Count > 0)
                {
                    throw new Exception("Please Continue With Unfinished Cheques");
                }

                // Each opened row gets a fresh Guid key. A null remaining_count is stored as NULL.
                var newDmedCheque = new
                {
                    DMED_Opened_ChequeGuid = Guid.NewGuid(),
                    DocumentCheckGuid = documentCheckGuid,
                    DMED_Settings_Id = p,
                    DMED_Patient_Id = patientId,
                    Remaining_Count = remaining_count,
                };

                string query = @"
                INSERT [DMED_Opened_Cheques] (
                    [DMED_Opened_ChequeGuid]
                    ,[DocumentCheckGuid]
                    ,[DMED_Settings_Id]
                    ,[DMED_Patient_Id]
                    ,[Remaining_Count]
                    ) VALUES (
                    @DMED_Opened_ChequeGuid
                    ,@DocumentCheckGuid
                    ,@DMED_Settings_Id
                    ,@DMED_Patient_Id
                    ,@Remaining_Count
                    )";

                conn.Execute(query, newDmedCheque);
            }
        }

        /// <summary>
        /// Dapper maps the first column of the first matching row to int?. No row gives null, so
        /// the result is false and true means a row was found.
        /// </summary>
        public bool IsThisChequeDMEDCheque(Guid DocumentCheckGuid)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var isDMEDCheque = new
                {
                    DocumentCheckGuid
                };

                var result = conn.QueryFirstOrDefault<int?>(@"SELECT * FROM [DMED_Opened_Cheques] WHERE DocumentCheckGuid = @DocumentCheckGuid;", isDMEDCheque);

                return result.HasValue;
            }
        }

        /// <summary>
        /// This deletes the open-receipt rows whose prescription id and patient both match. The int
        /// id is converted to a string before binding. No match deletes nothing and raises no
        /// error.
        /// </summary>
        internal void SaveSelectedPrescriptionId(int prescriptionid, string patientId)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var item = new
                {
                    DMED_Prescription_Id = prescriptionid.ToString(),
                    DMED_Patient_Id = patientId,
                };

                string query = string.Format(
                    @"DELETE FROM [DMED_Opened_Cheques] WHERE [DMED_Prescription_Id] = @DMED_Prescription_Id AND [DMED_Patient_Id] = @DMED_Patient_Id");

                conn.Execute(query, item);
            }
        }

        internal void RemoveLineItem(Guid lineItemGuid)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var isDMEDChequeLineItem = new
                {
                    LineItemGuid = lineItemGuid,
                };

                string query2 =
                    @"SELECT Count(*) AS DMEDChequeLineItem_Count FROM [DMED_Opened_Cheques_Items] WHERE LineItemGuid = @LineItemGuid;";

                // Count(*) returns one row, which Dapper converts to bool. Any non-zero count
                // throws, and only a zero count reaches the delete below.
                foreach (bool result in conn.Query<bool>(query2, isDMEDChequeLineItem).ToList())
                {
                    if (result)
                    {
                        throw new Exception("Please Continue With Unfinished Cheques to Delete This Product");
                    }
                }

                string query = string.Format(
                    @"DELETE FROM [DMED_Opened_Cheques_Items] WHERE [LineItemGuid] = @LineItemGuid");

                conn.Execute(query, isDMEDChequeLineItem);
            }
        }

        internal void DeleteCheque(Guid documentCheckGuid)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var isDMEDCheque = new
                {
                    DocumentCheckGuid = documentCheckGuid,
                };

                // Count(*) yields a single value read as bool, which is true when any item row of
                // this receipt remains.
                string query2 = @"SELECT Count(*) FROM [DMED_Opened_Cheques_Items] WHERE DocumentCheckGuid = @DocumentCheckGuid;";

                // A line of this receipt not yet issued throws here, so the receipt's rows and the
                // cache are removed only once every line is issued (or none was added).
                foreach (bool result in conn.Query<bool>(query2, isDMEDCheque).ToList())
                {
                    if (result)
                    {
                        throw new Exception("Please Continue With Unfinished Cheques");
                    }
                }

                string query = string.Format(
                    @"DELETE FROM [DMED_Opened_Cheques] WHERE [DocumentCheckGuid] = @DocumentCheckGuid");

                // This deletes every opened row of the receipt across all of its prescriptions.
                // The cache file is then dropped, so LoadLocalPrescriptions returns null
                // afterwards.
                conn.Execute(query, isDMEDCheque);

                DeleteLocalPrescriptions();
            }
        }

        /// <summary>
        /// The method keeps one stored line per prescription on a receipt and replaces the earlier
        /// line when it is saved again. The delete and the insert run inside one transaction.
        /// </summary>
        internal void SaveOrUpdateDMEDLineItem(
            int prescriptionId,
            Guid documentCheckGuid,
            Guid lineItemGuid,
            Guid productBatchGuid,
            Guid productUnitInfoGuid,
            decimal quantity,
            string productLabel)
        {
            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                // The connection is opened explicitly because BeginTransaction needs an open
                // connection. Every Dapper call below also has to receive the transaction, or
                // SqlClient rejects the command.
                conn.Open();

                using (SqlTransaction transaction = conn.BeginTransaction())
                {
                    var prescriptioInfo = new
                    {
                        DMED_Prescription_Id = prescriptionId,
                        DocumentCheckGuid = documentCheckGuid,
                        LineItemGuid = lineItemGuid,
                    };

                    string query2 = @"
                    SELECT * FROM [DMED_Opened_Cheques_Items] 
                    WHERE 
                    [DMED_Prescription_Id] = @DMED_Prescription_Id 
                    AND DocumentCheckGuid = @DocumentCheckGuid
                    AND LineItemGuid != @LineItemGuid
                    ";

                    // When other lines of this prescription exist on the receipt, they are removed
                    // so the new line replaces them. Otherwise any earlier row for this same
                    // LineItemGuid is removed, so saving a line again updates it instead of adding
                    // a second copy.
                    if (conn.Query(query2, prescriptioInfo, transaction).ToList().Count > 0)
                    {
                        var deleteRequest = new
                        {
                            LineItemGuid = lineItemGuid,
                            DMED_Prescription_Id = prescriptionId,
                            DocumentCheckGuid = documentCheckGuid,
                        };

                        string query3 = @"
                        DELETE FROM [DMED_Opened_Cheques_Items] 
                        WHERE [LineItemGuid] != @LineItemGuid AND [DMED_Prescription_Id] = @DMED_Prescription_Id
                        AND DocumentCheckGuid = @DocumentCheckGuid";

                        conn.Execute(query3, deleteRequest, transaction);
                    }
                    else
                    {
                        var deleteRequest = new
                        {
                            LineItemGuid = lineItemGuid,
                            DMED_Prescription_Id = prescriptionId,
                            DocumentCheckGuid = documentCheckGuid,
                        };

                        string query4 = @"
                        DELETE FROM [DMED_Opened_Cheques_Items] 
                        WHERE [LineItemGuid] = @LineItemGuid AND [DMED_Prescription_Id] = @DMED_Prescription_Id
                        AND DocumentCheckGuid = @DocumentCheckGuid";

                        conn.Execute(query4, deleteRequest, transaction);
                    }

                    var dmedLineItemModel = new
                    {
                        DocumentCheckGuid = documentCheckGuid,
                        DMED_Prescription_Id = prescriptionId,
                        LineItemGuid = lineItemGuid,
                        ProductBatchGuid = productBatchGuid,
                        ProductUnitInfoGuid = productUnitInfoGuid,
                        Quantity = quantity,
                        ProductLabel = productLabel,
                    };

                    string query = @"INSERT [DMED_Opened_Cheques_Items] (
                    [DocumentCheckGuid]
                    ,[DMED_Prescription_Id]
                    ,[LineItemGuid]
                    ,[ProductBatchGuid]
                    ,[ProductUnitInfoGuid]
                    ,[Quantity]
                    ,[ProductLabel]
                    ) VALUES (
                    @DocumentCheckGuid
                    ,@DMED_Prescription_Id
                    ,@LineItemGuid
                    ,@ProductBatchGuid
                    ,@ProductUnitInfoGuid
                    ,@Quantity
                    ,@ProductLabel
                    )";

                    conn.Execute(query, dmedLineItemModel, transaction);

                    // Nothing becomes visible to other connections before this point. An exception
                    // earlier leaves the transaction uncommitted, and disposing it rolls back the
                    // deletes.
                    transaction.Commit();
                }
            }
        }

        internal async Task<List<PrescriptionResource>> GetPrescriptionsAsync(string PatientId, string SafeCode)
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", LoadToken());
            // Values are appended as given, with safe first. For example, SafeCode "A1" and
            // PatientId "7" give prescriptions?safe=A1&person_id=7. When both are empty, the bare
            // collection path is requested.
            var queryParams = new List<string>();
            if (!string.IsNullOrEmpty(SafeCode))
            {
                queryParams.Add("safe=" + SafeCode);
            }
            if (!string.IsNullOrEmpty(PatientId))
            {
                queryParams.Add("person_id=" + PatientId);
            }

            string url = CombineUrl(BaseUrl, "prescriptions");

            if (queryParams.Count > 0)
            {
                url += "?" + string.Join("&", queryParams);
            }

            var response = await _httpClient.GetAsync(url);
            var content = await response.Content.ReadAsStringAsync();
            // The log receives this masked header in place of the real bearer token.
            Dictionary<string, string> headers = new Dictionary<string, string>()
            {
                { "Authorization", "Bearer ***" },
            };

            // The body is parsed loosely only for the log. A body that is not JSON throws here,
            // before the status code is checked.
            object stuff = JsonConvert.DeserializeObject(content);

            HttpRequestResponseLogger.Log(
                RootDirectory,
                url,
                HttpMethodType.Get,
                headers,
                null,
                (int)response.StatusCode,
                stuff,
                "Get_Prescriptions",
                "dmed_");

            if (response.IsSuccessStatusCode)
            {
                // A success body without Data, or an empty body, returns an empty list instead of
                // null.
                List<PrescriptionResource> result = JsonConvert.DeserializeObject<PrescriptionsResponce>(content)?.Data
                    ?? new List<PrescriptionResource>();
                return result;
            }

            // Any non-success status is read as an error body, and its message field becomes the
            // exception text.
            var errorResponse = JsonConvert.DeserializeObject<ProductNotFoundErrorResponce>(response.Content.ReadAsStringAsync().Result);
            throw new Exception("Error Taking All Prescriptions: " + errorResponse.message);
        }

        /// <summary>
        /// This posts one line to the drug-batches endpoint of its prescription to have the service
        /// check it. A rejected line throws with the server's messages.
        /// </summary>
        internal void CheckIssuePrescription(
            Guid documentCheckGuid,
            int prescriptionId,
            Guid productBatchGuid,
            Guid productUnitInfoGuid,
            decimal quantity,
            string productLabel)
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", LoadToken());
            // Pharmacy_Id comes from the settings file. LoadSettings throws when that file is
            // missing or deserializes to null.
            DMED_Settings_Data dmedSetting = LoadSettings();

            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var IssuePrescriptionRequest = new IssuePrescriptionRequest()
                {
                    Pharmacy_Id = dmedSetting.Pharmacy_Id,
                    Marking_Code = string.IsNullOrEmpty(productLabel) ? null : productLabel,
                };

                // The query returns the series, a barcode from the envelope of a fixed envelope
                // type, the primary and piece unit names, and the sales price of a fixed price
                // type. ProductUnitInfoGuid is the count's unit only when ProductCountNr equals
                // ProductUnitInfoUnitNr, and NULL otherwise.
                string query = @"
                    SELECT p.ProductGuid, p.ProductName AS ProductLabel, pb.Series, penv.EnvelopeNr AS BarcodeEan
                    ,  (CASE WHEN pc.ProductCountNr = pc.ProductUnitInfoUnitNr THEN pc.ProductUnitInfoGuid ELSE NULL END) AS ProductUnitInfoGuid
                    , (SELECT pui.ProductUnitInfoName FROM ProductUnitInfo pui WHERE pui.IsPrimary = 1 AND pui.ProductGuid = p.ProductGuid) AS PackUnitName
                    , (SELECT pui.ProductUnitInfoName FROM ProductUnitInfo pui WHERE pui.IsPrimary = 0 AND pui.ProductGuid = p.ProductGuid AND pui.ProductUnitInfoGuid = pc.ProductUnitInfoGuid) AS PieceUnitName
                    , (SELECT p_pb.PriceSales FROM ProductPrice p_pb WHERE  p_pb.ProductBatchGuid = pb.ProductBatchGuid AND p_pb.PriceTypeGuid = '870F625D-F469-4D10-ADEA-B8C3B4FE20FE') AS PriceSales
                    FROM Product p
                    INNER JOIN ProductBatch pb ON p.ProductGuid = pb.ProductGuid
                    INNER JOIN ProductEnvelope penv ON pb.ProductBatchGuid = penv.ProductBatchGuid
                    INNER JOIN ProductUnitInfo pui ON p.ProductGuid = pui.ProductGuid
                    INNER JOIN ProductCount pc ON pb.ProductBatchGuid = pc.ProductBatchGuid 
                    WHERE pb.ProductBatchGuid = @ProductBatchGuid AND penv.EnvelopeTypeGuid = @EnvelopeTypeGuid
                    AND penv.IsDeleted = 0";

                // Only the first row is used, since the unfiltered join on ProductUnitInfo can
                // repeat rows. When no row matches, prdbatch is null and the next line throws.
                ProductBatchInfo prdbatch = conn.Query<ProductBatchInfo>(
                    query,
                    new
                    {
                        ProductBatchGuid = productBatchGuid,
                        EnvelopeTypeGuid = "01024589-9BE1-4BF0-B469-242BAB13048F",
                    }).FirstOrDefault();

                IssuePrescriptionRequest.Gtin = prdbatch.BarcodeEan;
                IssuePrescriptionRequest.Serial_Number = prdbatch.Series;
                IssuePrescriptionRequest.Issued_By_Full_Name = SessionManager.CurrentUser.UserName;

                // Three cases set amount and price. With the same unit and no piece unit name, the
                // amount is the quantity. With the same unit and a piece unit name, the quantity
                // counts packs, so 2 packs of 10 give amount 20 at price 1500 × 2 = 3000. With a
                // different unit, the amount is the quantity and the price is per piece, so 5 at
                // 1500 / 10 gives 750.
                if (prdbatch.ProductUnitInfoGuid == productUnitInfoGuid)
                {
                   if (string.IsNullOrEmpty(prdbatch.PieceUnitName))
                {
                    IssuePrescriptionRequest.Drug_Amount = (int)quantity;
                    // The int cast truncates toward zero, so 1499.9 becomes 1499. A missing price
                    // counts as 0.
                    IssuePrescriptionRequest.Price = (int)(prdbatch.PriceSales.GetValueOrDefault() * quantity);
                }
                else
                {
                    // GetPieceQuantity parses the pieces per pack out of PieceUnitName. A name it
                    // cannot parse throws here.
                    IssuePrescriptionRequest.Drug_Amount = this.GetPieceQuantity(prdbatch) * (int)quantity;
                    IssuePrescriptionRequest.Price = (int)(prdbatch.PriceSales.GetValueOrDefault() * quantity);
                }
                }
                else
                {
                    IssuePrescriptionRequest.Drug_Amount = (int)quantity;
                    IssuePrescriptionRequest.Price = (int)((prdbatch.PriceSales.GetValueOrDefault() / (decimal)this.GetPieceQuantity(prdbatch)) * quantity);
                }

                

                // Ignoring nulls and default values leaves out every field that is null or equals
                // its type's default value, instead of sending it explicitly.
                var httpContent = new StringContent(JsonConvert.SerializeObject(IssuePrescriptionRequest, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    DefaultValueHandling = DefaultValueHandling.Ignore,
                }), Encoding.UTF8, "application/json");

                // This sends POST, while IssuePrescription sends the same kind of body with PUT to
                // the same URL.
                string url = CombineUrl(BaseUrl, string.Format("prescriptions/{0}/drug-batches", prescriptionId));

                // Reading .Result blocks the calling thread until the response and its body
                // arrive.
                var result = _httpClient.PostAsync(url, httpContent).Result;
                var content = result.Content.ReadAsStringAsync().Result;

                Dictionary<string, string> headers = new Dictionary<string, string>()
                {
                    { "Authorization", "Bearer ***" },
                };

                object stuff = JsonConvert.DeserializeObject(content);

                HttpRequestResponseLogger.Log(
                        RootDirectory,
                        url,
                        HttpMethodType.Post,
                        headers,
                        IssuePrescriptionRequest,
                        (int)result.StatusCode,
                        stuff,
                        "issue-request",
                        "dmed_");

                // A 422 body is read as validation errors with one line per message. For example,
                // Errors {"gtin": ["required"]} adds "------- Error: gtin required". Any other
                // failure status uses the message field of the generic error body.
                if (!result.IsSuccessStatusCode)
                {
                    if (result.StatusCode == (HttpStatusCode)422)
                    {
                        var errorResponse = JsonConvert.DeserializeObject<ValidationErrorResponse>(content);
                        StringBuilder messageBuilder = new StringBuilder();
                        messageBuilder.AppendLine("Error Saving Medicine: " + prdbatch.ProductName + " \r\n Server Validation Errors");
                        messageBuilder.AppendLine(errorResponse.Message);

                        foreach (KeyValuePair<string, string[]> item in errorResponse.Errors)
                        {
                            foreach (string itemSubError in item.Value)
                            {
                                messageBuilder.AppendLine("------- Error: " + item.Key + " " + itemSubError);
                            }
                        }

                        throw new Exception(messageBuilder.ToString());
                    }
                    else
                    {
                        var errorResponse = JsonConvert.DeserializeObject<ProductNotFoundErrorResponce>(result.Content.ReadAsStringAsync().Result);
                        throw new Exception("Error Saving Medicine: " + prdbatch.ProductName + " \r\n Server Validation Errors" + errorResponse.message);
                    }
                }
            }
        }

        /// <summary>
        /// This issues every stored line of the receipt, first checking all of them and then
        /// sending each one.
        /// </summary>
        internal void IssuePrescription(Guid documentCheckGuid)
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", LoadToken());

            using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
            {
                var item = new
                {
                    DocumentCheckGuid = documentCheckGuid,
                };

                string query = @"SELECT * FROM [DMED_Opened_Cheques_Items] WHERE [DocumentCheckGuid] = @DocumentCheckGuid";

                // All item rows of the receipt are loaded once and mapped to DMEDLineItemModel.
                // Both loops below run over this same list.
                List<DMEDLineItemModel> modelList = conn.Query<DMEDLineItemModel>(query, item).ToList();

                // First Check if all things are ok
                foreach (var model in modelList)
                {
                    // Each check is a separate POST. The first rejected line throws before any PUT
                    // is sent, so every item row stays in the table.
                    this.CheckIssuePrescription(documentCheckGuid, model.PrescriptionId, model.ProductBatchGuid, model.ProductUnitInfoGuid, model.Quantity, model.ProductLabel);
                }

                // then sale the item
                int? pharmacyId = this.LoadSettings().Pharmacy_Id;
                // Each line is issued and then removed on its own, outside any transaction. If a
                // later PUT fails, the rows of lines already issued are gone and the remaining
                // rows stay.
                foreach (var model in modelList)
                {
                    var IssuePrescriptionRequest = new IssuePrescriptionRequest()
                    {
                        Pharmacy_Id = pharmacyId,
                        Marking_Code = string.IsNullOrEmpty(model.ProductLabel) ? null : model.ProductLabel,
                    };

                    string query2 = @"
                    SELECT p.ProductGuid, p.ProductName AS ProductLabel, pb.Series, penv.EnvelopeNr AS BarcodeEan
                    ,  (CASE WHEN pc.ProductCountNr = pc.ProductUnitInfoUnitNr THEN pc.ProductUnitInfoGuid ELSE NULL END) AS ProductUnitInfoGuid
                    , (SELECT pui.ProductUnitInfoName FROM ProductUnitInfo pui WHERE pui.IsPrimary = 1 AND pui.ProductGuid = p.ProductGuid) AS PackUnitName
                    , (SELECT pui.ProductUnitInfoName FROM ProductUnitInfo pui WHERE pui.IsPrimary = 0 AND pui.ProductGuid = p.ProductGuid AND pui.ProductUnitInfoGuid = pc.ProductUnitInfoGuid) AS PieceUnitName
                    , (SELECT p_pb.PriceSales FROM ProductPrice p_pb WHERE  p_pb.ProductBatchGuid = pb.ProductBatchGuid AND p_pb.PriceTypeGuid = '870F625D-F469-4D10-ADEA-B8C3B4FE20FE') AS PriceSales
                    FROM Product p
                    INNER JOIN ProductBatch pb ON p.ProductGuid = pb.ProductGuid
                    INNER JOIN ProductEnvelope penv ON pb.ProductBatchGuid = penv.ProductBatchGuid
                    INNER JOIN ProductUnitInfo pui ON p.ProductGuid = pui.ProductGuid
                    INNER JOIN ProductCount pc ON pb.ProductBatchGuid = pc.ProductBatchGuid 
                    WHERE pb.ProductBatchGuid = @ProductBatchGuid AND penv.EnvelopeTypeGuid = @EnvelopeTypeGuid
                    AND penv.IsDeleted = 0";

                    // This is the same batch lookup as in CheckIssuePrescription, run again for
                    // each line. When no row matches, prdbatch is null and the next line throws.
                    ProductBatchInfo prdbatch = conn.Query<ProductBatchInfo>(
                        query2,
                        new
                        {
                            ProductBatchGuid = model.ProductBatchGuid,
                            EnvelopeTypeGuid = "01024589-9BE1-4BF0-B469-242BAB13048F",
                        }).FirstOrDefault();

                    IssuePrescriptionRequest.Gtin = prdbatch.BarcodeEan;
                    IssuePrescriptionRequest.Serial_Number = prdbatch.Series;
                    IssuePrescriptionRequest.Issued_By_Full_Name = SessionManager.CurrentUser.UserName;

                    // The amount and price rules are the same as in CheckIssuePrescription. The
                    // int casts truncate, so quantity 2.5 sends amount 2 while the price still
                    // uses 2.5.
                    if (prdbatch.ProductUnitInfoGuid == model.ProductUnitInfoGuid)
                    {
                        if (string.IsNullOrEmpty(prdbatch.PieceUnitName))
                        {
                            IssuePrescriptionRequest.Drug_Amount = (int)model.Quantity;
                            IssuePrescriptionRequest.Price = (int)(prdbatch.PriceSales.GetValueOrDefault() * model.Quantity);

                        }
                        else
                        {
                            IssuePrescriptionRequest.Drug_Amount = this.GetPieceQuantity(prdbatch) * (int)model.Quantity;
                            IssuePrescriptionRequest.Price = (int)(prdbatch.PriceSales.GetValueOrDefault() * model.Quantity);
                        }
                    }
                    else
                    {
                        IssuePrescriptionRequest.Drug_Amount = (int)model.Quantity;
                        IssuePrescriptionRequest.Price = (int)((prdbatch.PriceSales.GetValueOrDefault() / (decimal)this.GetPieceQuantity(prdbatch)) * model.Quantity);
                    }

                    var httpContent = new StringContent(JsonConvert.SerializeObject(IssuePrescriptionRequest, new JsonSerializerSettings
                    {
                        NullValueHandling = NullValueHandling.Ignore,
                        DefaultValueHandling = DefaultValueHandling.Ignore,
                    }), Encoding.UTF8, "application/json");

                    string url = CombineUrl(BaseUrl, string.Format("prescriptions/{0}/drug-batches", model.PrescriptionId));

                    // The PUT follows a successful POST check of the same line in the first loop.
                    var result = _httpClient.PutAsync(url, httpContent).Result;
                    var content = result.Content.ReadAsStringAsync().Result;

                    Dictionary<string, string> headers = new Dictionary<string, string>()
                    {
                        { "Authorization", "Bearer ***" },
                    };

                    object stuff = JsonConvert.DeserializeObject(content);

                    HttpRequestResponseLogger.Log(
                        RootDirectory,
                        url,
                        HttpMethodType.Put,
                        headers,
                        IssuePrescriptionRequest,
                        (int)result.StatusCode,
                        stuff,
                        "issue-request",
                        "dmed_");

                    if (!result.IsSuccessStatusCode)
                    {
                        if (result.StatusCode == (HttpStatusCode)422)
                        {
                            var errorResponse = JsonConvert.DeserializeObject<ValidationErrorResponse>(content);
                            StringBuilder messageBuilder = new StringBuilder();
                            messageBuilder.AppendLine("Error Saving Medicine: " + prdbatch.ProductName + " \r\n Server Validation Errors");
                            messageBuilder.AppendLine(errorResponse.Message);

                            foreach (KeyValuePair<string, string[]> item2 in errorResponse.Errors)
                            {
                                foreach (string itemSubError in item2.Value)
                                {
                                    messageBuilder.AppendLine("------- Error: " + item2.Key + " " + itemSubError);
                                }
                            }

                            throw new Exception(messageBuilder.ToString());
                        }
                        else
                        {
                            var errorResponse = JsonConvert.DeserializeObject<ProductNotFoundErrorResponce>(result.Content.ReadAsStringAsync().Result);
                            throw new Exception("Error Saving Medicine: " + prdbatch.ProductName + " Error: " + errorResponse.message);
                        }
                    }

                    var requestData = new
                    {
                        PrescriptionId = model.PrescriptionId,
                        DocumentCheckGuid = documentCheckGuid
                    };

                    // This removes every item row of this prescription on the receipt, not only
                    // this one line, after its PUT succeeded.
                    string query3 = @"DELETE FROM [DMED_Opened_Cheques_Items] 
                            WHERE [DMED_Prescription_Id] = @PrescriptionId AND [DocumentCheckGuid] = @DocumentCheckGuid";

                    conn.Execute(query3, requestData);
                }

                // This line is reached only when every line was issued. The receipt's opened rows
                // remain until DeleteCheque removes them.
                DeleteLocalPrescriptions();
            }
        }

        private void CheckRootDirectory()
        {
            DirectoryInfo di = new DirectoryInfo(RootDirectory);
            if (!di.Exists)
            {
                // Create also builds any missing parent folders of the path.
                di.Create();
            }
        }

        /// <summary>
        /// The settings are written as indented JSON, and append false overwrites any earlier file.
        /// </summary>
        public void SaveSettings(DMED_Settings_Data data)
        {
            var jsonString = JsonConvert.SerializeObject(data, Formatting.Indented);
            using (var file = new StreamWriter(RootDirectory + SettingsFileName, false))
            {
                file.Write(jsonString);
            }
        }

        /// <summary>
        /// This returns null when the file is missing or its content deserializes to null.
        /// Malformed JSON throws from the serializer.
        /// </summary>
        public DMED_Settings_Data LoadSettingsIfExist()
        {
            if (!File.Exists(RootDirectory + SettingsFileName))
            {
                return null;
            }

            // The reader detects the encoding from a byte order mark if one is present.
            using (var sr = new StreamReader(RootDirectory + SettingsFileName, true))
            {
                return JsonConvert.DeserializeObject<DMED_Settings_Data>(sr.ReadToEnd());
            }
        }

        /// <summary>
        /// A missing file and an empty file both end in the same exception.
        /// </summary>
        public DMED_Settings_Data LoadSettings()
        {
            var result = this.LoadSettingsIfExist();

            if (result == null)
            {
                throw new Exception(@"Invalid dmed settings format! Check setting file again");
            }

            return result;
        }

        /// <summary>
        /// The token is decrypted on every call, so a token changed in the settings file is used by
        /// the next request.
        /// </summary>
        private string LoadToken()
        {
            return Common.StringCipher.DecryptString(this.LoadSettings().EncriptedToken);
        }

        /// <summary>
        /// The list is wrapped in the same response shape that GetPrescriptionsAsync reads, so the
        /// cache and a server reply deserialize alike.
        /// </summary>
        public void SavePrescriptions(List<PrescriptionResource> prescriptions)
        {
            var prescriptionsResponce = new PrescriptionsResponce();
            prescriptionsResponce.Data = prescriptions;

            var jsonString = JsonConvert.SerializeObject(prescriptionsResponce, Formatting.Indented);
            using (var file = new StreamWriter(RootDirectory + PrescriptionsFileName, false))
            {
                file.Write(jsonString);
            }
        }

        public List<PrescriptionResource> LoadLocalPrescriptions()
        {
            if (!File.Exists(RootDirectory + PrescriptionsFileName))
            {
                return null;
            }

            PrescriptionsResponce prescriptionsResponce;

            using (var sr = new StreamReader(RootDirectory + PrescriptionsFileName, true))
            {
                prescriptionsResponce = JsonConvert.DeserializeObject<PrescriptionsResponce>(sr.ReadToEnd());
            }

            // A cached list with no open receipt left in the table is treated as stale. In that
            // case every item row in the table is deleted, the file is removed and null is
            // returned. With at least one open receipt the cached Data is returned, and null Data
            // is returned as null.
            if (prescriptionsResponce.Data != null)
            {
                using (SqlConnection conn = new SqlConnection(AppSettings.ConnectionString))
                {
                    string query22 = @"SELECT * FROM [DMED_Opened_Cheques]";

                    if (conn.Query(query22).ToList().Count <= 0)
                    {
                        string query3 = @"DELETE FROM [DMED_Opened_Cheques_Items]";

                        conn.Execute(query3);

                        this.DeleteLocalPrescriptions();
                        return null;
                    }
                }
            }

            return prescriptionsResponce.Data;
        }

        public void DeleteLocalPrescriptions()
        {
            if (File.Exists(RootDirectory + PrescriptionsFileName))
            {
                File.Delete(RootDirectory + PrescriptionsFileName);
            }
        }

        /// <summary>
        /// The count is taken between the first '/' and the last '.'. For example, "box/20." gives
        /// startIndex 4 and endIndex 6, so the substring "20" yields 20. A name without '.' gives a
        /// negative length and throws, and text that is not a number makes int.Parse throw.
        /// </summary>
        private int GetPieceQuantity(ProductBatchInfo model)
        {
            int startIndex = model.PieceUnitName.IndexOf('/') + 1;
            int endIndex = model.PieceUnitName.LastIndexOf('.');
            return int.Parse(model.PieceUnitName.Substring(startIndex, endIndex - startIndex).Trim());
        }

        /// <summary>
        /// Exactly one slash joins the parts, so "api/" and "/prescriptions" become
        /// "api/prescriptions".
        /// </summary>
        private string CombineUrl(string baseUrl, string relativePath)
        {
            return baseUrl.TrimEnd('/') + "/" + relativePath.TrimStart('/');
        }
    }
}
