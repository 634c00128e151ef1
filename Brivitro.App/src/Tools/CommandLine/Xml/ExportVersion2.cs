using System.Xml.Serialization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ExportCommand.CustomFields;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Exports the chosen documentations, domains and areas with the chosen object kinds and fields.
    /// </summary>
    public class ExportVersion2 : ExportBase
    {
        [XmlElement]
        public string RepositoryName { get; set; }

        [XmlElement]
        public DocumentationsModel Documentations { get; set; }

        [XmlElement]
        public DomainsModel Domains { get; set; }

        [XmlElement]
        public AreasModel Areas { get; set; }

        [XmlElement]
        public ObjectTypesModel ObjectTypes { get; set; }

        /// <summary>
        /// The standard fields shown; written for HTML exports only.
        /// </summary>
        [XmlElement]
        public FieldsModel Fields { get; set; }

        [XmlElement]
        public CustomFieldsModel CustomFields { get; set; }
    }
}
