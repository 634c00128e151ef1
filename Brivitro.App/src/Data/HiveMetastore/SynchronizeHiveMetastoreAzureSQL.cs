/*
 * Reuses the Hive metastore SQL Server synchronizer and changes only the reported database type,
 * so it keeps custom fields off as well.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.SqlServer;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.HiveMetastore
{
    internal class SynchronizeHiveMetastoreAzureSQL : SynchronizeHiveMetastoreSQLServer
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.HiveMetastoreAzureSQL;

        /// <summary>
        /// Forwards the parameters unchanged to the base constructor.
        /// </summary>
        public SynchronizeHiveMetastoreAzureSQL(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
