/*
 * Holds one HTTP call's record for logging: method, URL, headers, request and response bodies,
 * status code and the calling class and method. Newtonsoft serialization writes Method by its enum
 * name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Pharmacy.POS.Win.Manager
{
    public class APILogModel
    {
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public HttpMethodType Method { get; set; }
        public string Url { get; set; }
        public IDictionary<string, string> Headers { get; set; }
        public object RequestBody { get; set; }
        public int ResponseStatusCode { get; set; }
        public object ResponseBody { get; set; }
        public string CallingClass { get; set; }
        public string CallingMethod { get; set; }
        public DateTime DateTime { get; set; }


        public APILogModel()
        {
            // Stamped with local time, not UTC, when the record is constructed.
            DateTime = DateTime.Now;
        }
    }
}
