using System.Xml.Serialization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;
using Brivitro.App.Tools.CommandLine.Xml.Commands.ImportCommand.CustomFields;
using Brivitro.Import.ImportFilter;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Imports (or updates) the documentation of a source database into the repository. An option
    /// left out of the file takes the program's default.
    /// </summary>
    public class Import : RepositoryDocumentationCommandBaseWithSourceDatabase
    {
        [XmlElement]
        public bool FullReimport { get; set; }

        [XmlElement]
        public bool UpdateEntireDocumentation { get; set; }

        [XmlElement]
        public bool? ImportAutomaticLineage { get; set; }

        [XmlElement]
        public bool? ImportBasicStatistics { get; set; }

        [XmlElement]
        public bool? ImportReportsUsage { get; set; }

        [XmlElement]
        public bool? ImportCopyHistory { get; set; }

        [XmlElement]
        public FilterRulesCollection FilterRules { get; set; }

        [XmlElement]
        public ExtendedPropertiesImportBase ExtendedPropertiesImport { get; set; }
    }
}
