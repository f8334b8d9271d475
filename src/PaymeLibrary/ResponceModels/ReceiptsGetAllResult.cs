/*
 * Plain data classes that Json.NET fills from a JSON-RPC receipt response.
 * ReceiptsGetResponceModel is the outer envelope, and ReceiptsGetAllResult nests an account list,
 * a card, a merchant (with its epos terminal) and a meta block. Each property is a plain get/set
 * over a private field, and its name matches the JSON key, so keys bind by name alone with no
 * attributes. Members that may be null or vary in shape are typed object. The int, long and bool
 * members are left at zero or false when their key is absent. No class checks or changes the
 * values it holds.
 */
namespace PaymeLibrary.ResponceModels
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// One entry of the result's account list; its title is a nested object, unlike the plain
    /// string title of ReceiptsGetAccount.
    /// </summary>
    public class ReceiptsGetAllAccount
    {
        private string nameField;

        /// <summary>
        /// Bound as a nested object, so a bare string under title in the JSON makes deserialization
        /// fail rather than being stored as text.
        /// </summary>
        private ReceiptsGetAllTitle titleField;

        /// <summary>
        /// Typed object so the value can be a JSON string, number or object; Json.NET then stores a
        /// boxed primitive (for example a long or string), or a JObject/JArray for containers, so
        /// callers must check the runtime type before casting.
        /// </summary>
        private object valueField;

        /// <summary>
        /// Left false when the key is missing, so a missing flag and an explicit false cannot be
        /// told apart.
        /// </summary>
        private bool mainField;

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public ReceiptsGetAllTitle title
        {
            get
            {
                return this.titleField;
            }
            set
            {
                this.titleField = value;
            }
        }

        public object value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }

        public bool main
        {
            get
            {
                return this.mainField;
            }
            set
            {
                this.mainField = value;
            }
        }
    }

    /// <summary>
    /// Card data kept exactly as sent: both members are strings, so leading zeros survive and no
    /// numeric parsing happens.
    /// </summary>
    public class ReceiptsGetAllCard
    {
        private string numberField;

        private string expireField;

        public string number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        public string expire
        {
            get
            {
                return this.expireField;
            }
            set
            {
                this.expireField = value;
            }
        }
    }

    /// <summary>
    /// Terminal identifiers read from merchant.epos; both ids are strings, so numeric-looking ids
    /// keep their exact text.
    /// </summary>
    public class ReceiptsGetAllEpos
    {
        private string merchantIdField;

        private string terminalIdField;

        public string merchantId
        {
            get
            {
                return this.merchantIdField;
            }
            set
            {
                this.merchantIdField = value;
            }
        }

        public string terminalId
        {
            get
            {
                return this.terminalIdField;
            }
            set
            {
                this.terminalIdField = value;
            }
        }
    }

    /// <summary>
    /// Merchant block of a receipt; _id and business_id keep the underscores of the JSON keys
    /// because the property name is what binds.
    /// </summary>
    public class ReceiptsGetAllMerchant
    {
        private string _idField;

        private string nameField;

        private string organizationField;

        private string addressField;

        private string business_idField;

        private ReceiptsGetAllEpos eposField;

        /// <summary>
        /// date, logo and terms are object so a null or a value of any JSON shape deserializes;
        /// under Json.NET's default date handling an ISO-looking date string can arrive as a
        /// DateTime rather than a string.
        /// </summary>
        private object dateField;

        private object logoField;

        /// <summary>
        /// Nested object bound to the type key; null when the key is absent or null.
        /// </summary>
        private ReceiptsGetAllType typeField;

        private object termsField;

        public string _id
        {
            get
            {
                return this._idField;
            }
            set
            {
                this._idField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string organization
        {
            get
            {
                return this.organizationField;
            }
            set
            {
                this.organizationField = value;
            }
        }

        public string address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        public string business_id
        {
            get
            {
                return this.business_idField;
            }
            set
            {
                this.business_idField = value;
            }
        }

        public ReceiptsGetAllEpos epos
        {
            get
            {
                return this.eposField;
            }
            set
            {
                this.eposField = value;
            }
        }

        public object date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        public object logo
        {
            get
            {
                return this.logoField;
            }
            set
            {
                this.logoField = value;
            }
        }

        public ReceiptsGetAllType type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public object terms
        {
            get
            {
                return this.termsField;
            }
            set
            {
                this.termsField = value;
            }
        }
    }

    /// <summary>
    /// Two string members read from the meta key; each stays null when absent.
    /// </summary>
    public class ReceiptsGetAllMeta
    {
        private string sourceField;

        private string ownerField;

        public string source
        {
            get
            {
                return this.sourceField;
            }
            set
            {
                this.sourceField = value;
            }
        }

        public string owner
        {
            get
            {
                return this.ownerField;
            }
            set
            {
                this.ownerField = value;
            }
        }
    }

    /// <summary>
    /// One receipt record: identity, timestamps, the integer codes state, type and operation, the
    /// money members amount, currency and commission, and the nested account, card, merchant and
    /// meta objects, laid out flat as in the JSON.
    /// </summary>
    public class ReceiptsGetAllResult
    {
        private string _idField;

        /// <summary>
        /// Times that need to tolerate null or differing shapes are object. cancel_time is long, so
        /// a null there makes Json.NET throw.
        /// </summary>
        private object create_timeField;

        /// <summary>
        /// Also object, so a null pay_time binds; a numeric timestamp arrives boxed as a long, so
        /// unboxing it straight to int throws an InvalidCastException.
        /// </summary>
        private object pay_timeField;

        /// <summary>
        /// 64-bit, so a millisecond timestamp such as 1500000000000 deserializes.
        /// </summary>
        private long cancel_timeField;

        /// <summary>
        /// Non-nullable like cancel_time, so a JSON null here fails the same way; a missing key
        /// leaves 0, which looks the same as a real 0.
        /// </summary>
        private int stateField;

        private int typeField;

        /// <summary>
        /// Left false when the key is missing.
        /// </summary>
        private bool externalField;

        private int operationField;

        /// <summary>
        /// category, error and detail accept null or any JSON shape; an error object arrives as a
        /// JObject whose keys must be read by name.
        /// </summary>
        private object categoryField;

        private object errorField;

        private string descriptionField;

        private object detailField;

        /// <summary>
        /// Signed 32-bit, so values up to 2147483647 fit; a larger JSON number makes
        /// deserialization fail with an overflow error rather than wrapping.
        /// </summary>
        private int amountField;

        /// <summary>
        /// currency and commission follow the same int rules as amount: a missing key gives 0, and
        /// null or an out-of-range number fails.
        /// </summary>
        private int currencyField;

        private int commissionField;

        /// <summary>
        /// Null, not an empty list, when the key is missing or null; an empty JSON array gives a
        /// List with Count 0, so callers need both checks.
        /// </summary>
        private List<ReceiptsGetAllAccount> accountField;

        private ReceiptsGetAllCard cardField;

        private ReceiptsGetAllMerchant merchantField;

        private ReceiptsGetAllMeta metaField;

        /// <summary>
        /// int like the other codes; a missing processing_id reads as 0.
        /// </summary>
        private int processing_idField;

        public string _id
        {
            get
            {
                return this._idField;
            }
            set
            {
                this._idField = value;
            }
        }

        public object create_time
        {
            get
            {
                return this.create_timeField;
            }
            set
            {
                this.create_timeField = value;
            }
        }

        public object pay_time
        {
            get
            {
                return this.pay_timeField;
            }
            set
            {
                this.pay_timeField = value;
            }
        }

        public long cancel_time
        {
            get
            {
                return this.cancel_timeField;
            }
            set
            {
                this.cancel_timeField = value;
            }
        }

        public int state
        {
            get
            {
                return this.stateField;
            }
            set
            {
                this.stateField = value;
            }
        }

        public int type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        public bool external
        {
            get
            {
                return this.externalField;
            }
            set
            {
                this.externalField = value;
            }
        }

        public int operation
        {
            get
            {
                return this.operationField;
            }
            set
            {
                this.operationField = value;
            }
        }

        public object category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }

        public object error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public object detail
        {
            get
            {
                return this.detailField;
            }
            set
            {
                this.detailField = value;
            }
        }

        public int amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }

        public int currency
        {
            get
            {
                return this.currencyField;
            }
            set
            {
                this.currencyField = value;
            }
        }

        public int commission
        {
            get
            {
                return this.commissionField;
            }
            set
            {
                this.commissionField = value;
            }
        }

        public List<ReceiptsGetAllAccount> account
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
            }
        }

        public ReceiptsGetAllCard card
        {
            get
            {
                return this.cardField;
            }
            set
            {
                this.cardField = value;
            }
        }

        public ReceiptsGetAllMerchant merchant
        {
            get
            {
                return this.merchantField;
            }
            set
            {
                this.merchantField = value;
            }
        }

        public ReceiptsGetAllMeta meta
        {
            get
            {
                return this.metaField;
            }
            set
            {
                this.metaField = value;
            }
        }

        public int processing_id
        {
            get
            {
                return this.processing_idField;
            }
            set
            {
                this.processing_idField = value;
            }
        }
    }

    /// <summary>
    /// JSON-RPC envelope: jsonrpc holds the protocol version text, id is the request id read as an
    /// int, and result is typed ReceiptsGetResult rather than ReceiptsGetAllResult.
    /// </summary>
    public class ReceiptsGetResponceModel
    {
        private string jsonrpcField;

        /// <summary>
        /// A missing id leaves 0, and a null id makes deserialization throw, as with the int
        /// members of the result.
        /// </summary>
        private int idField;

        private ReceiptsGetResult resultField;

        public string jsonrpc
        {
            get
            {
                return this.jsonrpcField;
            }
            set
            {
                this.jsonrpcField = value;
            }
        }

        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <summary>
        /// The envelope has no error member, so under Json.NET's default handling of unknown keys a
        /// reply carrying error instead of result deserializes without complaint and leaves result
        /// null.
        /// </summary>
        public ReceiptsGetResult result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }
}
