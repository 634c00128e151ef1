/*
 * Adapts the general MySQL synchronizer to a Hive metastore source by overriding only the reported
 * database type; everything else is inherited unchanged.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MySQL;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.HiveMetastore
{
    internal class SynchronizeHiveMetastoreMySQL : SynchronizeMySQL
    {
        public SynchronizeHiveMetastoreMySQL(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// The MariaDB subclass overrides this value again.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreMySQL;
    }
}
