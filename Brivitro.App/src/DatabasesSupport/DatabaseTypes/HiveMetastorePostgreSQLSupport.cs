/*
 * Presents a Hive metastore held in PostgreSQL as a variant of PostgreSqlSupport, so connection
 * handling and every member not overridden here come from that class. The overrides give it its
 * own type, panel, images, command type, connection model and synchronizer, and turn off
 * dependency and row-count import.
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
    /// Support for a Hive metastore kept in a PostgreSQL database: the metastore is reached like
    /// any PostgreSQL database and read by the metastore reader.
    /// </summary>
    internal class HiveMetastorePostgreSQLSupport : PostgreSqlSupport
    {
        /// <summary>
        /// Any inherited member that reads DatabaseType sees HiveMetastorePostgreSQL instead of the
        /// PostgreSQL value.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL;
        public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.HiveMetastorePostgreSQL;
        public override bool CanImportDependencies => false;
        public override bool CanImportRowCountAndStatistics => false;
        public override Image TypeImage => Brivitro.Resources.Resources.hive_16;
        public override Image TypeUserImage => Brivitro.Resources.Resources.hive_user_16;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.HiveMetastorePostgreSQL;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new HiveMetastorePostgreSQLConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // A new metastore synchronizer on each call, in place of the PostgreSQL one.
            return new SynchronizeHiveMetastorePostgreSQL(synchronizeParameters);
        }
    }
}
