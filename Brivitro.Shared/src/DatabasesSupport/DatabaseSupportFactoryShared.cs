using Brivitro.Shared.Enums;

namespace Brivitro.Shared.DatabasesSupport
{
    /// <summary>
    /// Gives the shared support of a source type.
    /// </summary>
    public static class DatabaseSupportFactoryShared
    {
        public static DatabaseSupportShared GetDatabaseSupport(SharedDatabaseTypeEnum.DatabaseType? databaseType, bool isCustomConnector)
        {
            return new DatabaseSupportShared(databaseType, isCustomConnector);
        }
    }
}
