/*
 * Adapts the inherited Azure SQL data warehouse support to the Microsoft Fabric data warehouse
 * type. It replaces the type values, icons and host placeholder, and switches off row count and
 * statistics import. Synchronization goes to SynchronizeMsFabricDataWarehouse and XML connection
 * settings go to MsFabricDataWarehouseConnection. All other behavior comes from the base class.
 */
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureSQLDataWarehouse;
using Brivitro.App.Tools;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes {
    class MsFabricDataWarehouseSupport : AzureSqlDataWarehouseSupport {
        /// <summary>
        /// Returns null instead of the inherited value, so this type supplies no host placeholder
        /// text.
        /// </summary>
        public override string HostPlaceholder => null;
        public override bool CanImportRowCountAndStatistics => false;
        public override Image TypeImage => Resources.Resources.ms_fabric_data_warehouse_16;
        public override Image TypeUserImage => Resources.Resources.ms_fabric_data_warehouse_user_16;
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse;

        public override DatabaseType GetTypeForCommands() {
            return Brivitro.Data.Commands.Enums.DatabaseType.MsFabricDataWarehouse;
        }

        /// <summary>
        /// The isLite flag is ignored, so both editions get the same friendly name.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite) {
            return FriendlyDisplayName;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters) {
            return new SynchronizeMsFabricDataWarehouse(synchronizeParameters);
        }

        /// <summary>
        /// Reports the Fabric warehouse type without reading the connection, version or owner, so
        /// no query is sent to the server.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null) {
            return SharedDatabaseTypeEnum.DatabaseType.MsFabricDataWarehouse;
        }

        public override ConnectionBase GetXmlConnectionModel() {
            return new MsFabricDataWarehouseConnection();
        }
    }
}
