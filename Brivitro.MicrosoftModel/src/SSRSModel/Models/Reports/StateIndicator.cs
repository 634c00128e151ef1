using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.SSRSModel.Models.Reports
{
    /// <summary>
    /// A state indicator of a gauge panel; only the value it shows is read.
    /// </summary>
    public class StateIndicator
    {
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "GaugeInputValue")]
        public GaugeInputValue GaugeInputValue { get; set; }
    }
}
