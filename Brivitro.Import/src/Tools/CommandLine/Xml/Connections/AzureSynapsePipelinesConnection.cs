using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure Synapse pipelines connection settings serialized to XML.
    /// </summary>
    public class AzureSynapsePipelinesConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureSynapsePipelines;
        }
    }
}
