/*
 * Reports whether a nullable database type is exactly SQL Server, so callers use one check instead
 * of comparing the enum themselves.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Helpers.SqlServer
{
    public static class SqlServerHelperShared
    {
        public static bool IsSqlServerDatabaseType(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            // A null database type gives false.
            if (databaseType is not null && databaseType == SharedDatabaseTypeEnum.DatabaseType.SqlServer)
                return true;

            // Every type other than SQL Server reaches this line.
            return false;
        }
    }
}
