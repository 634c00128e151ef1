/*
 * Presents a Hive metastore held in SQL Server as a variant of SqlServerSupport, so connection
 * handling, version checks and every member not overridden come from that class. The overrides
 * give it its own type, panel, images, command type, connection model and synchronizer. They also
 * turn off dependencies, row counts, DDL scripts, triggers and linked sources.
 */
using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.HiveMetastore;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for a Hive metastore kept in a SQL Server database: the metastore is reached like
    /// any SQL Server database and read by the metastore reader.
    /// </summary>
    internal class HiveMetastoreSQLServerSupport : SqlServerSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer;
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.HiveMetastoreSQLServer;
        public override bool CanImportDependencies => false;
        public override bool CanImportRowCountAndStatistics => false;
        /// <summary>
        /// DDL scripts, triggers and linked sources are switched off in addition to what the
        /// PostgreSQL metastore variant turns off, since SqlServerSupport's own values would
        /// otherwise apply.
        /// </summary>
        public override bool CanGenerateDDLScript => false;
        public override bool IsImportingTriggers => false;
        public override bool IsImportingLinkedSources => false;
        public override bool IsAssigningLinkedSourcesToObjects => false;
        public override Image TypeImage => Brivitro.Resources.Resources.hive_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.hive_user_16;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.HiveMetastoreSQLServer;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new HiveMetastoreSQLServerConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // A new metastore synchronizer on each call, replacing the SQL Server one.
            return new SynchronizeHiveMetastoreSQLServer(synchronizeParameters);
        }
    }
}
