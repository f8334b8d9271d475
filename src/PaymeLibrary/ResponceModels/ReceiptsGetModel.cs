/*
 * Two more Json.NET binding classes for a single-receipt response: an account entry whose name,
 * title and value are all strings, and an epos pair of merchant and terminal ids.
 */
namespace PaymeLibrary.ResponceModels
{

    using Newtonsoft.Json;

    /// <summary>
    /// Unlike ReceiptsGetAllAccount, value is a string, so a JSON number is converted to its text
    /// but a nested object makes deserialization fail.
    /// </summary>
    public class ReceiptsGetAccount
    {

        private string nameField;

        private string titleField;

        private string valueField;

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

        public string title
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

        public string value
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
    }

    /// <summary>
    /// Same two string keys as ReceiptsGetAllEpos, but a separate type, so an instance of one
    /// cannot be assigned to the other.
    /// </summary>
    public class ReceiptsGetEpos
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
}
