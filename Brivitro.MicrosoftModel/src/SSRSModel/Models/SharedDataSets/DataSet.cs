using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.SharedDataSets
{
    /// <summary>
    /// The data set of a shared data set definition: its query and fields.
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
    }
}
