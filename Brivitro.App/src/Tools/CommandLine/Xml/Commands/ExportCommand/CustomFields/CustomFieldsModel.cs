using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand.CustomFields
{
    /// <summary>
    /// The custom fields of the repository, each with whether the export shows it.
    /// </summary>
    public class CustomFieldsModel
    {
        [XmlElement("CustomField")]
        public List<CustomFieldModelBase> CustomFields { get; set; } = new List<CustomFieldModelBase>();
    }
}
