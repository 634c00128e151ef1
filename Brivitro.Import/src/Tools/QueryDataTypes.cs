/*
 * Returns the data-length query text for a database type by getting that type's support object
 * from the shared factory and delegating to it, passing the optional table alias.
 */
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Tools
{
    public class QueryDataTypes
    {
        public static string GetQueryForDataLength(SharedDatabaseTypeEnum.DatabaseType? databaseType, string tableAlias = null)
        {
            var databaseSupport = DatabaseSupportFactoryShared.GetDatabaseSupport(databaseType, false);
            return databaseSupport.GetQueryForDataLength(tableAlias);
        }
    }
}
