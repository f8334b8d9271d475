/*
 * Request bodies for receipt operations of a JSON-RPC-style payment API. Each *RequestModel
 * carries an id defaulting to 123, a method name fixed by its initializer, and a params object
 * holding that call's arguments. Property names are written in lower snake_case, so a serializer
 * that uses member names as written emits them directly as wire keys; renaming a property changes
 * the JSON. The Required attributes feed DataAnnotations validation, which rejects only null
 * values and empty or whitespace strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PaymeLibrary.RequestModels
{
    public class ReceiptsCreateParamsModel
    {
        /// <summary>
        /// Because amount is a long and never null, Required cannot fail here, so an amount of 0
        /// still validates.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public long amount { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public Account account { get; set; }

        public string description { get; set; }

        public ReceiptsCreateDetail detail { get; set; }

        /// <summary>
        /// The account is created up front, so Required on account passes by default and order_id
        /// starts as an empty string rather than null, unless a caller replaces the object.
        /// </summary>
        public ReceiptsCreateParamsModel()
        {
            account = new Account();
        }
    }

    public class Account
    {
        public string order_id { get; set; }

        public Account()
        {
            order_id = "";
        }
    }

    public class ReceiptsCreateDetail
    {
        [System.ComponentModel.DataAnnotations.Required]
        public int receipt_type { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public List<ReceiptsCreateDetailItem> items { get; set; }
    }

    public class ReceiptsCreateDetailItem
    {
        public int discount { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string title { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public int price { get; set; }

        /// <summary>
        /// A decimal count allows fractional quantities such as 1.5, unlike the integer price.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public decimal count { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string code { get; set; }

        public int units { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string package_code { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public int vat_percent { get; set; }
    }


    public class ReceiptsGetAllRequestModel
    {
        [Required]
        public int id { get; set; } = 123;

        public string method { get; set; } = "receipts.get_all";

        /// <summary>
        /// The @ only escapes the C# keyword, so the member's name, and therefore its serialized
        /// key, is params.
        /// </summary>
        public ReceiptsGetAllParamsModel @params { get; set; }
    }

    public class ReceiptsGetAllParamsModel
    {
        public int count { get; set; }

        public long from { get; set; }

        public long to { get; set; }

        public int offset { get; set; }
    }

    public class ReceiptsGetRequestModel
    {
        [Required]
        public int id { get; set; } = 123;

        public string method { get; set; } = "receipts.get";

        public ReceiptsGetParamsModel @params { get; set; }
    }

    public class ReceiptsGetParamsModel
    {
        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only values, so the receipt id
        /// must be given.
        /// </summary>
        [Required]
        public string id { get; set; }
    }

    public class ReceiptsPayRequestModel
    {
        public int id { get; set; } = 123;

        public string method { get; set; } = "receipts.pay";

        public ReceiptsPayParams @params { get; set; }
    }

    public class ReceiptsPayParams
    {
        [Required]
        public string id { get; set; }

        [Required]
        public string token { get; set; }

        public ReceiptsPayPayer payer { get; set; }
    }

    public class ReceiptsPayPayer
    {
        public string phone { get; set; }
    }

    public class ReceiptsSetFiscalDataRequestModel
    {
        [Required]
        public int id { get; set; } = 123;

        public string method { get; set; } = "receipts.set_fiscal_data";

        public ReceiptsSetFiscalDataParams @params { get; set; }
    }

    public class ReceiptsSetFiscalDataRequestFiscalData
    {
        public int status_code { get; set; }

        public string message { get; set; }

        public string terminal_id { get; set; }

        /// <summary>
        /// As an int, receipt_id passes Required even when left at 0, whereas qr_code_url below
        /// must be a non-empty string.
        /// </summary>
        [Required]
        public int receipt_id { get; set; }

        public string date { get; set; }

        public string fiscal_sign { get; set; }

        [Required]
        public string qr_code_url { get; set; }
    }
}
