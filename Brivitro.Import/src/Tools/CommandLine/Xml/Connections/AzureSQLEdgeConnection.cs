using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure SQL Edge connection settings serialized to XML.
    /// </summary>
    public class AzureSQLEdgeConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureSQLEdge;
        }
    }
}
