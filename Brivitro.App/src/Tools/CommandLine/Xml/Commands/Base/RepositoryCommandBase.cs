using System.Xml.Serialization;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.Base
{
    /// <summary>
    /// A command that works on a repository, reached through the connection written in the file.
    /// </summary>
    public abstract class RepositoryCommandBase : CommandBase
    {
        [XmlElement]
        public ConnectionBase RepositoryConnection { get; set; }
    }
}
