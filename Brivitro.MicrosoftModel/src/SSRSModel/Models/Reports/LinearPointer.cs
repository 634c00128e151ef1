using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    /// <summary>
    /// A pointer of a gauge scale; only the value it shows is read.
    /// </summary>
    public class LinearPointer
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "GaugeInputValue")]
        public GaugeInputValue GaugeInputValue { get; set; }
    }
}
