using System.Text.Json.Serialization;

namespace Brivitro.SapBusinessObjectsConnector.Models.Reports
{
    /// <summary>
    /// Represents a formula element within an expression.
    /// Contains metadata such as data object id, qualification, data type, and formula value.
    /// </summary>
    public class Formula
    {
        /// <summary>
        /// Formula: GetType(Result_Of_C2) OR
        /// Defines the data type of the result produced by this formula
        /// (e.g., number, text, date).
        /// </summary>
        [JsonPropertyName("@dataType")]
        public string DataType { get; set; }

        /// <summary>
        /// Names starting with "@" match attributes carried over from the XML form, while "$" below
        /// holds the element's text content; renaming either breaks deserialization.
        /// </summary>
        [JsonPropertyName("@dataObjectId")]
        public string DataObjectId { get; set; }
        /// <summary>
        /// Qualification is copied into ReportColumn.Type, so its values reach the catalog as the
        /// column's type.
        /// </summary>
        [JsonPropertyName("@qualification")]
        public string Qualification { get; set; }

        /// <summary>
        /// Function/Formula (e.g., Sum(Section_Amount), Count(UID), ('aaa')...
        /// The actual value or text of the formula.
        /// </summary>
        [JsonPropertyName("$")]
        public string Value { get; set; }
    }
}
