/*
 * Defines the JSON shapes exchanged when issuing a prescription drug, two Newtonsoft converters
 * that accept loose input, and a parser for prescription QR text. SingleOrArrayConverter lets a
 * list property accept either one value or an array. TitleJsonConverter reduces a string or an
 * object to a single string. The request and response classes hold no logic; their attributes
 * decide which fields are written. QRCodeParser splits scanned text into a patient ID and a safe
 * code, or throws.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

#region

using System;

using Pharmacy.POS.Win.Global;

#endregion


namespace Pharmacy.POS.Win
{
    public class SingleOrArrayConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only an exact List<T> matches; arrays, IList<T> and subclasses are not handled by
            // this converter.
            return objectType == typeof(List<T>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole token is loaded first so its kind can be checked before choosing how to
            // bind it. Example: [1,2] becomes a two-item list, while a bare 5 becomes a list
            // holding just 5.
            var token = JToken.Load(reader);
            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>(serializer);
            }
            return new List<T> { token.ToObject<T>(serializer) };
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writing goes back to the serializer, so a list is written in its normal array form
            // even if it was read from a single value.
            serializer.Serialize(writer, value);
        }
    }

    public class IssuePrescriptionRequest
    {
        /// <summary>
        /// Null strings marked like this are left out of the JSON, whereas Drug_Amount and Price
        /// have no such setting and are written even when zero.
        /// </summary>
        [JsonProperty("gtin", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Gtin { get; set; }

        [JsonProperty("serial_number", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Serial_Number { get; set; }

        [JsonProperty("drug_amount")]
        public int Drug_Amount { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("marking_code", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Marking_Code { get; set; }

        [JsonProperty("issued_by_full_name", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Issued_By_Full_Name { get; set; }

        [JsonProperty("pharmacy_id", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? Pharmacy_Id { get; set; }

        [JsonProperty("uzpharminfo_id", NullValueHandling = NullValueHandling.Ignore, DefaultValueHandling = DefaultValueHandling.Ignore)]
        public int? Uzpharminfo_id { get; set; }
    }

    public class ValidationErrorResponse
    {
        public string Message { get; set; }
        public Dictionary<string, string[]> Errors { get; set; }
    }

    public class ProductNotFoundErrorResponce
    {
        public string message { get; set; }
    }

    public class DMED_Settings_Data
    {
        public String EncriptedToken { get; set; }
        public int? Pharmacy_Id { get; set; }
    }

    public class DMEDLineItemModel
    {
        public int PrescriptionId { get; set; }
        public Guid ProductBatchGuid { get; set; }
        public Guid ProductUnitInfoGuid { get; set; }
        public decimal Quantity { get; set; }
        public string ProductLabel { get; set; }
    }

    public class PrescriptionInfo
    {
        public string PatientId { get; set; }
        public string SafeCode { get; set; }
    }

    public class QRCodeParser
    {
        public static PrescriptionInfo Parse(string qrCodeValue)
        {
            if (string.IsNullOrWhiteSpace(qrCodeValue))
            {
                throw new ArgumentException(GlobalResource.QRCODE_IS_NULL);
            }
            // The input must split into exactly three dash-separated parts, and the first must
            // equal the fixed prefix; a patient ID or safe code containing a dash gives more parts
            // and is rejected. Example: prefix-12345-AB yields PatientId 12345 and SafeCode AB.
            var parts = qrCodeValue.Split('-');
            if (parts.Length != 3 || parts[0] != "ЭР")
            {
                throw new FormatException(GlobalResource.QRCODE_HAS_WRONG_FORMAT);
            }

            var prescriptionInfo = new PrescriptionInfo
            {
                PatientId = parts[1],
                SafeCode = parts[2]
            };

            return prescriptionInfo;
        }
    }
    public class TitleJsonConverter : JsonConverter<string>
    {
        public override string ReadJson(JsonReader reader, Type objectType, string existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A plain string passes through unchanged. An object yields its name field, else
            // title, else display_name, as text. Any other token kind, numbers included, gives
            // null. Example: {"title":"Aspirin"} reads as Aspirin.
            if (reader.TokenType == JsonToken.String)
            {
                return reader.Value?.ToString();
            }
            else if (reader.TokenType == JsonToken.StartObject)
            {
                var obj = JObject.Load(reader);
                return (obj["name"] ?? obj["title"]?? obj["display_name"])?.ToString();
            }
            return null;
        }

        public override void WriteJson(JsonWriter writer, string value, JsonSerializer serializer)
        {
            writer.WriteValue(value);
        }
    }
}
