using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Licences
{
    /// <summary>
    /// Licence checks of the connectors. Without a verified licence every check refuses.
    /// </summary>
    public static class Connectors
    {
        public static bool HasDatabaseTypeConnector(SharedDatabaseTypeEnum.DatabaseType databaseType)
        {
            return StaticData.License?.IsValid == true && StaticData.License.HasDatabaseTypeConnector(databaseType);
        }

        public static bool HasCloudStorageTypeConnector(CloudStorageTypeEnum.CloudStorageType cloudStorageType)
        {
            return StaticData.License?.IsValid == true && StaticData.License.HasCloudStorageTypeConnector(cloudStorageType);
        }
    }
}
