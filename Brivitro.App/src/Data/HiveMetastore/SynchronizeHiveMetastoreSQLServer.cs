/*
 * Adapts the general SQL Server synchronizer to a Hive metastore source by overriding the reported
 * database type and disabling custom fields.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.SqlServer;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.HiveMetastore
{
    internal class SynchronizeHiveMetastoreSQLServer : SynchronizeSqlServer
    {
        public SynchronizeHiveMetastoreSQLServer(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreSQLServer;

        /// <summary>
        /// Fixed to false here; the Azure SQL subclass does not override it, so it stays false
        /// there too.
        /// </summary>
        protected override bool WithCustomFields => false;
    }
}
