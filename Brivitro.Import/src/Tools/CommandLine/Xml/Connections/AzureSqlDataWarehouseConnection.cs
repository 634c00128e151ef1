using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Azure SQL Data Warehouse connection settings serialized to XML.
    /// </summary>
    public class AzureSqlDataWarehouseConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.AzureSQLDataWarehouse;
        }
    }
}
