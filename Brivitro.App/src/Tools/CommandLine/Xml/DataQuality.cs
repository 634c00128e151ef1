using System.Collections.Generic;
using System.Xml.Serialization;
using Brivitro.App.Tools.CommandLine.Xml.Commands.Base;

namespace Brivitro.App.Tools.CommandLine.Xml
{
    /// <summary>
    /// Runs the data-quality rules of a documentation against its source database. Without rule
    /// instance ids all rules run; without severities, rules of every severity.
    /// </summary>
    public class DataQuality : RepositoryDocumentationCommandBaseWithSourceDatabase
    {
        [XmlArray("RuleInstanceIds")]
        [XmlArrayItem("Id")]
        public List<int> RuleInstanceIds { get; set; }

        [XmlArray("Severity")]
        [XmlArrayItem("Value")]
        public HashSet<int> Severity { get; set; }
    }
}
