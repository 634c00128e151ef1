using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure Storage connection settings serialized to XML.
    /// </summary>
    public class AzureStorageConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureBlobStorage;
        }
    }
}
