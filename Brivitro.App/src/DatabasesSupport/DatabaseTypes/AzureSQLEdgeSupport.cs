/*
 * Adapts the SQL Server support to Azure SQL Edge by overriding only what differs: the shared
 * type, icons, XML connection model, import name, synchronize query and command-layer type.
 * Everything else comes from SqlServerSupport.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureSQLEdge;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Resources;
using System.Drawing;
using DataEngineeringDatabaseType = Brivitro.Data.Commands.Enums.DatabaseType;
using SharedDatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class AzureSQLEdgeSupport : SqlServerSupport
    {
        protected override SharedDatabaseType DatabaseType { get { return SharedDatabaseType.AzureSqlDataEdge; } }
        /// <summary>
        /// Returns null, so this type offers no host placeholder text.
        /// </summary>
        public override string HostPlaceholder => null;
        public override bool CanImportRowCountAndStatistics => false;
        public override Image TypeImage { get { return Brivitro.Resources.Resources.azure_sql_edge_16; } }
        public override Image TypeUserImage { get { return Brivitro.Resources.Resources.azure_sql_edge_user_16; } }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new AzureSQLEdgeConnection();
        }

        /// <summary>
        /// The isLite flag is ignored, so the name is the same either way.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return "Azure SQL Edge";
        }

        /// <summary>
        /// Builds the Edge-specific synchronize query from the given parameters instead of the SQL
        /// Server one.
        /// </summary>
        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeAzureSQLEdge(synchronizeParameters);
        }

        public override DataEngineeringDatabaseType GetTypeForCommands()
        {
            return DataEngineeringDatabaseType.AzureSQLEdge;
        }

        /// <summary>
        /// Every row is treated as not server-level, and the row is never inspected.
        /// </summary>
        public override bool IsServerLevelImport(DatabaseRow row)
        {
            return false;
        }
    }
}
