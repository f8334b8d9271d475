/*
 * Wraps a local HTTP fiscal-drive service in blocking, typed calls for the point-of-sale. Most
 * public methods add the fiscal key, read from AppSettings.FiscalModulNumber at call time, to
 * their endpoint path. They then hand it to Post or Post2, which send the request, log the
 * exchange through HttpRequestResponseLogger, and either deserialize the JSON reply into the
 * requested type or throw an Exception. Error reasons that contain a known fragment are replaced
 * by a fixed message from ErrorDescriptions. For fiscal module version 4, the constructor may
 * first discover and save the fiscal key that the other calls depend on.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using OFD.CashApp.Logics.Models.JsonRpc.Response;
using Pharmacy.POS.Win.Models;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// One instance owns a single HttpClient, which every request made through it reuses.
    /// </summary>
    public class OFDServiceSimCard4
    {
        /// <summary>
        /// Prefixed verbatim to each endpoint with no separator added, so endpoints must begin with
        /// "/".
        /// </summary>
        private readonly string _baseUrl;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// Passed unchanged as the first argument of every log call made by Post and Post2.
        /// </summary>
        private readonly string whereToStoreLog;

        private static DateTime _lastRequestTime = DateTime.MinValue;
        private static readonly object _lock = new object();

        /// <summary>
        /// Keys are matched as substrings of the error Reason, and the value replaces the whole
        /// message. When several keys match, the first one met while enumerating the dictionary
        /// wins. The key without the trailing space on "payments sum" already matches any reason
        /// that contains the spaced key.
        /// </summary>
        private static readonly Dictionary<string, string> ErrorDescriptions =
            new Dictionary<string, string>
            {
                {
                    "Specified fiscal drive number",
                    "اطلاعات محل اضطرار یافت نشد"
                },
                {
                    "No valid configuration for current fiscal drive period",
                    "فرمت داده های اولیه نادرست است. چند لحظه بعد تلاش کنید در صورت عدم حل مشکل تماس بگیرید"
                },
                {
                    "Fiscal Drive does'n support current VAT rate. Call technical support",
                    "برگه نقدی دچار خطا در گرفتن مالیات بر ارزش افزوده شده است"
                },
                {
                    "report does not exist",
                    "گزارش x یا z یافت نشد"
                },
                {
                    "The items count does not corresponding to payments sum ",
                    "جمع سبد خرید با پرداختی ها مساوی نیست"
                },
                {
                    "The items count does not corresponding to payments sum",
                    "جمع سبد خرید با پرداختی ها مساوی نیست"
                },
                {
                    "Сash register has incorrect state to operate",
                    "وضعیت حافظه مالیاتی تغییر کرده است"
                },
                {
                    "Overdue data transfer period of reports to OFD: 24 hours",
                    "قفل سخت افزاری OFD بدلیل تاخیر در ارتباط با آن فعال است! خاموش و روشن کردن دستگاه میتواند مشکل را حل نماید. در صورت عدم حل توسط تماس با پشتیبانی اقدام نمائید"
                },
                {
                    "POE:Barcode:ERROR_INVALID_BARCODE_2D",
                    "بارکد مالیاتی نا معتبر"
                },
                {
                    "OFD sses is offline",
                    "تلاش برای اتصال به سرور OFD ناموفق بوده است!"
                },
                {
                    "Service unavailable. Resolver error",
                    "خطا در ارتباط با OFD"
                },
                {
                    "OFD: Modem not connected",
                    "خطا در ارتباط با اینترنت"
                },
                {
                    "date or time has changed more than 20 seconds",
                    "تاریخ و ساعت سیستم رزبانه و فاکتور مالیاتی از همسگر شش ثانیه بیشتر است"
                },
                {
                    "Fiscal drive has unsent transactions",
                    "حافظه‌مالیاتی به دلیل تلاش‌های متعدد برای ارسال اطلاعات فاکتور مالیاتی یا بسته بودن شیفت‌های‌قبل، نیازمند توجه و اقدام می‌باشد"
                },
                {
                    "Document's createTimestamp within lock period",
                    "خطای داخلی حافظه مالیاتی با تایم استمپ اسناد رخ داده"
                },
                {
                    "Physical number of the receipt already in fiscal drive",
                    "با فاکتور مالیاتی مشابه تصادم نام داده است"
                },
                {
                    "TagNumbers: Required",
                    "داده ارزشی فایل بروز نشده است"
                },
                {
                    "No unsigned prescriptions on fiscal drive",
                    "بدلیل عدم رعایت نوبت و ترتیب ارسال اطلاعات به سامانه، ارایه راهکار فقط از طریق سازمان امور مالیاتی کشور میسر می‌باشد"
                },
                {
                    "Not allowed fiscalDriveNumber",
                    "شماره ی حافظه مالیاتی چاپگر با تنظیمات متد تمام تغییر کرده، به تنظیمات دستی نرم افزار رجوع کرده و آخرین شماره حافظه شاپرک را در بخش تنظیمات دستی واردو کرده و دوباره چاپگر را تمام کنید"
                },
                {
                    "Fiscal Drive Memory exhausted",
                    "حافظه ی مالیاتی کامل شده است"
                },
                {
                    "Fiscal drive old receipts not sent to ofd",
                    "فاکتور های حافظه مالیاتی به درستی توسط دستگاه به سرور مالیاتی ارسال نشده است."
                }
            };


        /// <summary>
        /// With an omitted baseUrl the default local address is used, and paths like
        /// "/GetFiscalDriveList" are appended to it.
        /// </summary>
        public OFDServiceSimCard4(string baseUrl = "http://127.0.0.1:3449")
        {
            // The HttpClient and the base URL must be set before the check below, because
            // GetFiscalDriveList goes through Post, which uses both.
            _httpClient = new HttpClient();
            _baseUrl = baseUrl;
            whereToStoreLog = "PathToWriteLogTestSmartSafte:";
            // Discovery runs only for module version 4 and only when no fiscal key is stored yet;
            // otherwise construction makes no request.
            if (AppSettings.FMVersion == 4 && string.IsNullOrEmpty(AppSettings.FiscalModulNumber))
            {
                var fiscalDrives = GetFiscalDriveList();
                // Exactly one drive with a non-empty FactoryID is accepted. Zero drives, several
                // drives, a null list (an empty or "null" reply) or a blank FactoryID all throw,
                // so the instance is never created.
                if (fiscalDrives != null && fiscalDrives.Length == 1 &&
                    !string.IsNullOrEmpty(fiscalDrives[0].FactoryID))
                {
                    // Stores the FactoryID through AppSettings, which is where every "?fiscalKey="
                    // endpoint below reads the key.
                    AppSettings.SaveFiscalModulNumber(fiscalDrives[0].FactoryID);
                }
                else
                {
                    throw new Exception("هیچ ماژول فعالی یافت نشد");
                }
            }
        }

        /// <summary>
        /// Sends a JSON body and returns the parsed reply on HTTP 200; any other status throws,
        /// using the service's error body when it can be parsed. Callers pass methodName
        /// explicitly, so the log shows that string rather than the caller's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private T Post<T>(string endpoint, object body = null,
            Dictionary<string, string> queryParams = null,
            [CallerMemberName] string methodName = "")
        {
            var queryString = "";
            if (queryParams != null && queryParams.Count > 0)
            {
                // Keys and values are joined without URL-encoding. Several endpoints already carry
                // "?fiscalKey=..." in the endpoint string, so the parameters then follow an "&",
                // giving a URL like "/GetZReportInfo?fiscalKey=K&zReportIndex=0&tagNumbers=...".
                queryString = (endpoint.Contains("?") ? "&" : "?") + string.Join("&",
                                  queryParams.Select(kvp => $"{kvp.Key}={kvp.Value}"));
            }

            // Without a body the content is null and the POST goes out empty.
            var jsonBody = body == null ? "" : JsonConvert.SerializeObject(body, Formatting.Indented);
            var content = body == null ? null : new StringContent(jsonBody, Encoding.UTF8, "application/json");

            var url = _baseUrl + endpoint + queryString;
            // Blocks on the task with .Result, so the call is synchronous and transport failures
            // surface wrapped in an AggregateException.
            var response = _httpClient.PostAsync(url, content).Result;
            var responseString = response.Content.ReadAsStringAsync().Result;
            // The reply is parsed as untyped JSON only for the log entry, before the status is
            // looked at.
            var logObject = JsonConvert.DeserializeObject(responseString);
            HttpRequestResponseLogger.Log(whereToStoreLog,
                url, HttpMethodType.Post, null, body, (int)response.StatusCode, logObject, methodName);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // An empty reply or the literal "null" yields default(T): 0 for int, and null for
                // reference types and int?.
                if (string.IsNullOrWhiteSpace(responseString) || responseString == "null")
                    return default(T);

                return JsonConvert.DeserializeObject<T>(responseString);
            }

            // Error path: the body is read as ErrorResponce so its Reason and CallLog can shape
            // the message.
            var err = JsonConvert.DeserializeObject<ErrorResponce>(responseString);
            if (err != null)
            {
                foreach (var key in ErrorDescriptions.Keys)
                {
                    if (err.Reason != null)
                        if (err.Reason.Contains(key))
                            throw new Exception(ErrorDescriptions[key]);
                }

                // Example: status 500, Reason "X" with no key matched, and CallLog messages "a",
                // "" and "b" give the status name, then ",X", then "-a-b"; empty messages are
                // skipped.
                var reason = string.Format("خطایی اتفاق افتاده است:{0},{1}", response.StatusCode, err.Reason);
                if (err.CallLog != null && err.CallLog.Count > 0)
                {
                    foreach (var clog in err.CallLog)
                    {
                        if (!string.IsNullOrEmpty(clog.Message))
                            reason = reason + "-" + clog.Message;
                    }
                }

                throw new Exception(reason);
            }

            // Reached when the error body deserializes to null, for instance an empty body, so the
            // raw status and text are reported instead.
            throw new Exception(
                $"خطا در ارتباط با سرور مالیاتی. کد: {response.StatusCode}، جزئیات: {responseString}");
        }

        /// <summary>
        /// Same reply and error handling as Post, but a Dictionary&lt;string,string&gt; body is
        /// sent form-url-encoded instead of as JSON.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private T Post2<T>(string endpoint, object body = null,
            Dictionary<string, string> queryParams = null,
            [CallerMemberName] string methodName = "")
        {
            // Always starts with "?", unlike Post. Its only callers carry "?fiscalKey=" in the
            // endpoint and pass null here.
            var queryString = queryParams != null && queryParams.Count > 0
                ? "?" + string.Join("&",
                    queryParams.Select(kvp => $"{kvp.Key}={kvp.Value}"))
                : "";
            HttpContent content = null;

            if (body != null)
            {
                // A string dictionary becomes form content such as "dateTime=now"; any other
                // object is serialized to indented JSON.
                if (body is Dictionary<string, string> formData)
                {
                    content = new FormUrlEncodedContent(formData);
                }
                else
                {
                    var json = JsonConvert.SerializeObject(body, Formatting.Indented);
                    content = new StringContent(json, Encoding.UTF8, "application/json");
                }
            }


            var url = _baseUrl + endpoint + queryString;
            var response = _httpClient.PostAsync(url, content).Result;
            var responseString = response.Content.ReadAsStringAsync().Result;
            var logObject = JsonConvert.DeserializeObject(responseString);
            HttpRequestResponseLogger.Log(whereToStoreLog,
                url, HttpMethodType.Post, null, body, (int)response.StatusCode, logObject, methodName);
            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                if (string.IsNullOrWhiteSpace(responseString) || responseString == "null")
                    return default(T);

                return JsonConvert.DeserializeObject<T>(responseString);
            }

            // From here on the logic repeats Post: a matched fragment gives the mapped message,
            // otherwise status, reason and CallLog messages are joined.
            var err = JsonConvert.DeserializeObject<ErrorResponce>(responseString);
            if (err != null)
            {
                foreach (var key in ErrorDescriptions.Keys)
                {
                    if (err.Reason != null)
                        if (err.Reason.Contains(key))
                            throw new Exception(ErrorDescriptions[key]);
                }

                var reason = string.Format("خطایی اتفاق افتاده است:{0},{1}", response.StatusCode, err.Reason);
                if (err.CallLog != null && err.CallLog.Count > 0)
                {
                    foreach (var clog in err.CallLog)
                    {
                        if (!string.IsNullOrEmpty(clog.Message))
                            reason = reason + "-" + clog.Message;
                    }
                }

                throw new Exception(reason);
            }

            throw new Exception(string.Format("خطا در ارتباط با سرور مالیاتی. کد: {0}، جزئیات: {1}", response.StatusCode,
                responseString));
        }


        /// <summary>
        /// Sends no fiscal key, which lets the constructor call it before a key exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FiscalDriveListItem[] GetFiscalDriveList()
        {
            return Post<FiscalDriveListItem[]>("/GetFiscalDriveList", null, null, "GetFiscalDriveList");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FiscalDriveInfo GetFiscalDriveInfo()
        {
            // Endpoints that embed "?fiscalKey=" make Post append any extra parameters after "&".
            return Post<FiscalDriveInfo>($"/GetFiscalDriveInfo?fiscalKey={AppSettings.FiscalModulNumber}", null, null,
                "GetFiscalDriveInfo");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SyncFiscalDriveState()
        {
            return Post<string>($"/SyncFiscalDriveState?fiscalKey={AppSettings.FiscalModulNumber}", null, null,
                "SyncFiscalDriveState");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string OpenZReport(string dateTime = "now")
        {
            // This dictionary is passed as the body, not as query parameters, so Post2 posts it as
            // a form field.
            var query = new Dictionary<string, string>
            {
                {"dateTime", dateTime}
            };

            return Post2<string>($"/OpenZReport?fiscalKey={AppSettings.FiscalModulNumber}", query, null,
                "OpenZReport");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CloseZReport(string dateTime = "now")
        {
            var query = new Dictionary<string, string>
            {
                {"dateTime", dateTime}
            };

            return Post2<string>($"/CloseZReport?fiscalKey={AppSettings.FiscalModulNumber}", query, null,
                "CloseZReport");
        }

        /// <summary>
        /// Reads report info at the given index (0 by default) for a chosen set of tags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ZReportInfoResponse GetZReportInfo
            (int index = 0, IEnumerable<string> tags = null)
        {
            var query = new Dictionary<string, string>
            {
                {"zReportIndex", index.ToString()}
            };

            // A null or empty tag list is replaced by the default list, so tagNumbers is never
            // sent empty.
            if (tags == null || tags.Count() == 0)
                tags = new List<string>
                {
                    "Version",
                    "FiscalKey",
                    "FiscalKeyHash",
                    "Signature",
                    "BusinessDayNumber",
                    "CreateTimestamp",
                    "CloseTime",
                    "CashTotalSum",
                    "CheckCount",
                    "FiscalDriveNumber",
                    "SourceTaxId"
                };

            // Example: tags "Version" and "CloseTime" produce tagNumbers=Version,CloseTime, added
            // without URL-encoding.
            var strTags = string.Join(",", tags);

            query.Add("tagNumbers", strTags);

            return Post<ZReportInfoResponse>($"/GetZReportInfo?fiscalKey={AppSettings.FiscalModulNumber}",
                null, query, "GetZReportInfo");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<int> GetUnacknowledgedReportsIndexes()
        {
            return Post<IEnumerable<int>>(
                $"/GetUnacknowledgedReportsIndexes?fiscalKey={AppSettings.FiscalModulNumber}", null, null,
                "GetUnacknowledgedReportsIndexes");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetReceiptTxId(JsonReceipt receipt)
        {
            // Reads the report at index 0 with the default tags, which include CloseTime.
            var zreportInfo = GetZReportInfo();
            // Registration goes ahead only while CloseTime is empty. If the report already has a
            // close time, the method throws instead of sending the receipt.
            if (string.IsNullOrEmpty(zreportInfo.CloseTime))
            {
                // Posts the receipt as JSON and returns the integer the service answers with; the
                // log records it under "RegisterReceiptTypeReceipt".
                return Post<int>(
                    $"/RegisterReceiptTypeReceipt?fiscalKey={AppSettings.FiscalModulNumber}", receipt, null,
                    "RegisterReceiptTypeReceipt");
            }

            throw new Exception("خطا:شیفت باز شده ولی بسته نشده");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseResult RegisterReceipt(int txId)
        {
            var query = new Dictionary<string, string>
            {
                {"txId", txId.ToString()}
            };

            // The txId goes out as a query parameter after "&"; no body is sent.
            return Post<ResponseResult>(
                $"/RegisterReceipt?fiscalKey={AppSettings.FiscalModulNumber}", null, query, "RegisterReceipt");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReceiptInfoResponse GetReceiptInfo(int index)
        {
            // The index is sent under the key "zReportIndex", as it stands.
            var query = new Dictionary<string, string>
            {
                {"zReportIndex", index.ToString()}
            };

            return Post<ReceiptInfoResponse>(
                $"/GetReceiptInfo?fiscalKey={AppSettings.FiscalModulNumber}", null, query, "GetReceiptInfo");
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetDatabaseFilesCount(int? status = null)
        {
            Dictionary<string, string> query = null;
            if (status != null)
            {
                query = new Dictionary<string, string>
                {
                    {"statusFilterOption", status.Value.ToString()}
                };
            }


            // Both this endpoint and the reset endpoint below omit the fiscal key, so any query
            // parameter is appended after "?".
            var res =
                Post<int?>("/GetDatabaseFilesCount",
                    null, query, "GetDatabaseFilesCount");

            // A null reply, from an empty or "null" body, is reported as a count of 0.
            if (res.HasValue)
                return res.Value;
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ResetDatabaseFileStatus(int txId)
        {
            Dictionary<string, string> query = null;

            // The query is always built here, so txId is always sent.
            query = new Dictionary<string, string>
            {
                {"txId", txId.ToString()}
            };


            return Post<string>("/ResetDatabaseFileStatus",
                null, query, "ResetDatabaseFileStatus");
        }

        /// <summary>
        /// limit and offset go out as given, 10 and 0 by default; status adds a filter only when it
        /// has a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<DatabaseFileInfo> GetDatabaseFiles
            (int? status = null, int limit = 10, int offset = 0)
        {
            Dictionary<string, string> query = null;
            if (status != null)
            {
                query = new Dictionary<string, string>
                {
                    {"statusFilterOption", status.Value.ToString()}
                };
            }


            // limit and offset are built into the endpoint, which already contains "?". The status
            // filter, when present, is appended by Post after an "&".
            return Post<IEnumerable<DatabaseFileInfo>>(
                $"/GetDatabaseFiles?fiscalKey={AppSettings.FiscalModulNumber}&limit={limit}&offset={offset}",
                null, query, "GetDatabaseFiles");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyncResponse SyncFullReceipts(int itemsCount = 10)
        {
            // itemsCount defaults to 10. Each of the three sync methods differs only in its
            // endpoint.
            var query = new Dictionary<string, string>
            {
                {"itemsCount", itemsCount.ToString()}
            };

            return Post<SyncResponse>(
                $"/SyncFullReceipts?fiscalKey={AppSettings.FiscalModulNumber}", null, query, "SyncFullReceipts");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyncResponse SyncReceipts(int itemsCount = 10)
        {
            var query = new Dictionary<string, string>
            {
                {"itemsCount", itemsCount.ToString()}
            };
            return Post<SyncResponse>(
                $"/SyncReceipts?fiscalKey={AppSettings.FiscalModulNumber}", null, query, "SyncReceipts");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SyncResponse SyncZReports(int itemsCount = 10)
        {
            var query = new Dictionary<string, string>
            {
                {"itemsCount", itemsCount.ToString()}
            };
            return Post<SyncResponse>(
                $"/SyncZReports?fiscalKey={AppSettings.FiscalModulNumber}", null, query, "SyncZReports");
        }

        /// <summary>
        /// Works like GetZReportInfo but sends no report index, and its default tag list is longer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FiscalMemoryInfoResponse GetFiscalMemoryInfo(IEnumerable<string> tags = null)
        {
            var query = new Dictionary<string, string>();
            // A null or empty list falls back to the defaults below, numeric tags included; they
            // are joined with "," exactly as given.
            if (tags == null || tags.Count() == 0)
                tags = new List<string>
                {
                    "Version",
                    "FiscalKey",
                    "FiscalKeyHash",
                    "Signature",
                    "BusinessDayNumber",
                    "CreateTimestamp",
                    "CloseTime",
                    "CashTotalSum",
                    "2",
                    "3",
                    "4",
                    "5",
                    "CheckType",
                    "AmountWithVat",
                    "CheckCount",
                    "FiscalDriveNumber",
                    "SourceTaxId"
                };

            var strTags = string.Join(",", tags);

            query.Add("tagNumbers", strTags);

            return Post<FiscalMemoryInfoResponse>(
                $"/GetFiscalMemoryInfo?fiscalKey={AppSettings.FiscalModulNumber}", null, query,
                "GetFiscalMemoryInfo");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetChallenge()
        {
            // No query parameters or body are sent; the reply is returned as a string, or null for
            // an empty reply.
            return Post<string>($"/GetChallenge?fiscalKey={AppSettings.FiscalModulNumber}", null, null, "GetChallenge");
        }
    }
}
