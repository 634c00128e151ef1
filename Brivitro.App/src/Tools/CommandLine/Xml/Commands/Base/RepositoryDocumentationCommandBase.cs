using System.Xml.Serialization;
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Tools.CommandLine.Common;

namespace Brivitro.App.Tools.CommandLine.Xml.Commands.Base
{
    /// <summary>
    /// A command on one documentation of the repository, named by its id; the comment beside the id
    /// names the documentation for a reader of the file.
    /// </summary>
    public abstract class RepositoryDocumentationCommandBase : RepositoryCommandBase, ICommandWithExecutionId
    {
        [XmlElement]
        public int? RepositoryDocumentationId { get; set; }

        [XmlElement]
        public XmlCommentObject RepositoryDocumentationIdComment { get; set; }

        /// <summary>
        /// The id of the scheduler execution that runs the command; not written to the file.
        /// </summary>
        [XmlIgnore]
        public long? ExecutionId { get; set; }

        /// <summary>
        /// The documentation's row, read from the repository when the command is run.
        /// </summary>
        [XmlIgnore]
        public DatabaseRow RepositoryDatabaseRow { get; set; }
    }
}
