using System;
using System.Globalization;

namespace CloudHelper.Azure
{
    /// <summary>
    /// A property column of a table, with its type named as the table service names it
    /// (Edm.String, Edm.Int32, Edm.Int64, Edm.Double, Edm.Boolean, Edm.DateTime, Edm.Guid, Edm.Binary).
    /// </summary>
    public class Column
    {
        public string Name { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// The type name of a property value; null and any other type count as Edm.String.
        /// </summary>
        public static string StandardType(object value)
        {
            if (value is int) return "Edm.Int32";
            if (value is long) return "Edm.Int64";
            if (value is double) return "Edm.Double";
            if (value is bool) return "Edm.Boolean";
            if (value is DateTime) return "Edm.DateTime";
            if (value is Guid) return "Edm.Guid";
            if (value is byte[]) return "Edm.Binary";
            return "Edm.String";
        }

        /// <summary>
        /// Parses the text shown for a value (its ToString) back into a value of the named type.
        /// Dates are read as UTC, as the table service keeps them; binary values as base64. An
        /// unknown type gives the text itself; text that does not parse throws.
        /// </summary>
        public static object ConvertToStandardType(string value, string type)
        {
            switch (type)
            {
                case "Edm.Int32": return int.Parse(value);
                case "Edm.Int64": return long.Parse(value);
                case "Edm.Double": return double.Parse(value);
                case "Edm.Boolean": return bool.Parse(value);
                case "Edm.DateTime": return DateTime.Parse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                case "Edm.Guid": return Guid.Parse(value);
                case "Edm.Binary": return Convert.FromBase64String(value);
                default: return value;
            }
        }
    }
}
