/*
 * Reuses the Hive metastore MySQL synchronizer and changes only the reported database type.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.HiveMetastore
{
    internal class SynchronizeHiveMetastoreMariaDB : SynchronizeHiveMetastoreMySQL
    {
        /// <summary>
        /// Replaces the Hive metastore MySQL value that this class would otherwise inherit.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMariaDB;

        public SynchronizeHiveMetastoreMariaDB(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
