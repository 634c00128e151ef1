/*
 * Adapts the general PostgreSQL synchronizer to a Hive metastore source: the constructor forwards
 * its parameters unchanged, and the only override is the reported database type.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.PostgreSql;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.HiveMetastore
{
    internal class SynchronizeHiveMetastorePostgreSQL : SynchronizePostgreSql
    {
        public SynchronizeHiveMetastorePostgreSQL(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastorePostgreSQL;
    }
}
