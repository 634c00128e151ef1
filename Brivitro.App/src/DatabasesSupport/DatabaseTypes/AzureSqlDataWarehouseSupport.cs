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

        /// <summary>
        /// A serverless SQL pool has no triggers or unique constraints to read, so it gets the
        /// serverless reader.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return synchronizeParameters.Connection != null && GetPoolType(synchronizeParameters.Connection) == PoolType.Serverless
                ? new SynchronizeAzureSynapseServerless(synchronizeParameters)
                : new SynchronizeAzureSQLDataWarehouse(synchronizeParameters);
        }

        /// <summary>
        /// Kind of Synapse SQL pool a connection reaches.
        /// </summary>
        public enum PoolType
        {
            Dedicated,
            Serverless
        }

        /// <summary>
        /// Asks the server for its engine edition: 11 is a serverless SQL pool, anything else (6
        /// for a dedicated pool) is treated as dedicated.
        /// </summary>
        public PoolType GetPoolType(object connection)
        {
            using (var command = Brivitro.Import.Tools.SqlCommands.CommandsWithTimeout.SqlServer("SELECT CAST(SERVERPROPERTY('EngineEdition') AS int)", connection))
            {
                var edition = command.ExecuteScalar();
                return edition is int engineEdition && engineEdition == SERVERLESS_ENGINE_EDITION ? PoolType.Serverless : PoolType.Dedicated;
            }
        }

        private const int SERVERLESS_ENGINE_EDITION = 11;
    }
}
