using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    /// <summary>
    /// A data set of a report definition: its query and fields, or a reference to a shared data set.
    /// </summary>
    public class DataSet
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "Query")]
        public Query Query { get; set; }
        [XmlArray(ElementName = "Fields")]
        [XmlArrayItem(ElementName = "Field")]
        public List<Field> Fields { get; set; } = new List<Field>();
        [XmlElement(ElementName = "SharedDataSet")]
        public SharedDataSet SharedDataSet { get; set; }

        /// <summary>
        /// Not part of the definition; the id the importer gives the data set once it knows the
        /// report.
        /// </summary>
        [XmlIgnore]
        public string MyExternalId { get; set; }
    }
}
