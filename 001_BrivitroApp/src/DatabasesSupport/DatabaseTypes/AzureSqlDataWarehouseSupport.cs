using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureSQLDataWarehouse;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for Azure Synapse dedicated SQL pools (formerly Azure SQL Data Warehouse). It keeps
    /// the SQL Server behaviour and changes the type, icons and reader.
    /// </summary>
    internal class AzureSqlDataWarehouseSupport : SqlServerSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataWarehouse;
        public override string HostPlaceholder => "server.database.windows.net";
        public override bool IsImportingTriggers => false;
        public override Image TypeImage => Brivitro.Resources.Resources.azure_synapse_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.azure_synapse_user_16;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.AzureSQLDataWarehouse;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new AzureSqlDataWarehouseConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAzureSQLDataWarehouse(synchronizeParameters);
        }
    }
}
