using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ImportCommand.CustomFields
{
    /// <summary>
    /// The extended properties an import reads into custom fields.
    /// </summary>
    public class ExtendedPropertiesImportBase
    {
        [XmlArray("ExtendedProperties")]
        [XmlArrayItem("ExtendedProperty")]
        public List<ExtendedPropertyModel> ExtendedProperties { get; set; } = new List<ExtendedPropertyModel>();
    }
}
