using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets
{
    /// <summary>
    /// A field of a shared data set: a query column (DataField) or a calculated field (Value).
    /// </summary>
    public class Field
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "DataField")]
        public string DataField { get; set; }
        [XmlElement(ElementName = "Value")]
        public string Value { get; set; }
        /// <summary>
        /// The .NET type the designer recorded, e.g. "System.String".
        /// </summary>
        [XmlElement(ElementName = "TypeName", Namespace = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner")]
        public string TypeName { get; set; }
    }
}
