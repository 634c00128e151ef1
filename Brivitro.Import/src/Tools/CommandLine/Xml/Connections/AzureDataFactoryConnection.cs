using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure Data Factory connection settings serialized to XML.
    /// </summary>
    public class AzureDataFactoryConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureDataFactory;
        }
    }
}
