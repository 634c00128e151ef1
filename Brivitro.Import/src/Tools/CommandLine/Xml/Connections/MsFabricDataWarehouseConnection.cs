using Brivitro.Data.Commands.Enums;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// Microsoft Fabric Data Warehouse connection settings serialized to XML.
    /// </summary>
    public class MsFabricDataWarehouseConnection : SourceRowConnectionBase
    {
        public override DatabaseType GetConnectionCommandType()
        {
            return DatabaseType.MsFabricDataWarehouse;
        }
    }
}
