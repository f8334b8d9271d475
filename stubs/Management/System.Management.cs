// Stand-in for WMI (System.Management), which Mono does not implement, compiled into the program.
// It answers the one class the program asks about, Win32_Printer, with the printer the system reports
// as default (under Mono: CUPS's default destination), on a USB port as a receipt printer is; any
// other class is refused as WMI refuses an unknown one. Only the types and members the code calls.
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementScope
    {
        /// <summary>
        /// Does nothing here. System.Management's Connect binds to the WMI namespace and throws
        /// when it cannot.
        /// </summary>
        public void Connect() { }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value) { Name = name; Value = value; }

        public string Name { get; }

        public object Value { get; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);

        internal PropertyDataCollection(IDictionary<string, object> values)
        {
            foreach (var value in values)
                properties[value.Key] = new PropertyData(value.Key, value.Value);
        }

        public PropertyData this[string propertyName] =>
            properties.TryGetValue(propertyName, out var property) ? property : throw new ManagementException("Not found");

        public IEnumerator GetEnumerator() => properties.Values.GetEnumerator();
    }

    public class ManagementBaseObject
    {
        internal ManagementBaseObject(IDictionary<string, object> values) { Properties = new PropertyDataCollection(values); }

        public PropertyDataCollection Properties { get; }

        public object this[string propertyName] => Properties[propertyName].Value;
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(IDictionary<string, object> values) : base(values) { }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(IEnumerable<ManagementObject> objects) { this.objects = objects.ToList(); }

        public IEnumerator GetEnumerator() => objects.GetEnumerator();
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString) { this.queryString = queryString; }

        public ManagementObjectCollection Get()
        {
            // Only SELECT * FROM with a bare class name matches here. A WHERE clause or a property
            // list is valid WQL but throws Invalid query.
            var from = Regex.Match(queryString ?? "", @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
            if (!from.Success)
                throw new ManagementException("Invalid query");
            return new ManagementObjectCollection(Instances(from.Groups[1].Value));
        }

        static IEnumerable<ManagementObject> Instances(string className)
        {
            if (!string.Equals(className, "Win32_Printer", StringComparison.OrdinalIgnoreCase))
                throw new ManagementException("Invalid class");
            var settings = new PrinterSettings();
            if (string.IsNullOrEmpty(settings.PrinterName) || !settings.IsValid)
                yield break;
            // Gives at most one instance, the default printer, with four properties and a fixed
            // PortName. WMI lists every printer with its own port.
            yield return new ManagementObject(new Dictionary<string, object>
            {
                ["Name"] = settings.PrinterName,
                ["DeviceID"] = settings.PrinterName,
                ["Default"] = true,
                ["PortName"] = "USB001",
            });
        }
    }
}
