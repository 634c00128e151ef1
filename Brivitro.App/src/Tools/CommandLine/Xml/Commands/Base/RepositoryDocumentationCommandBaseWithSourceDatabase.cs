using System.Xml.Serialization;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.Base
{
    /// <summary>
    /// A command on one documentation that also reads its source database.
    /// </summary>
    public abstract class RepositoryDocumentationCommandBaseWithSourceDatabase : RepositoryDocumentationCommandBase
    {
        [XmlElement]
        public ConnectionBase SourceDatabaseConnection { get; set; }
    }
}
