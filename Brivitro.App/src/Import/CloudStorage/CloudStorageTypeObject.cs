/*
 * Wraps one cloud storage type value for display. Each read of its name, icon, licence hint or
 * mapped database type recomputes it from the stored value. Nothing is cached, so every read calls
 * the enum or helper again.
 */
using System.Drawing;

namespace Brivitro.App.Import.CloudStorage
{
    public class CloudStorageTypeObject
    {
        public CloudStorageTypeObject(Brivitro.Import.Enums.CloudStorageTypeEnum.CloudStorageType cloudStorageType)
        {
            Value = cloudStorageType;
        }

        public Brivitro.Import.Enums.CloudStorageTypeEnum.CloudStorageType Value { get; private set; }

        public string DisplayName
        {
            get
            {
                return Brivitro.Import.Enums.CloudStorageTypeEnum.GetDisplayName(Value);
            }
        }

        public Image Image
        {
            get
            {
                return CloudStorageTypeHelper.GetImage(Value);
            }
        }

        public string URL
        {
            get
            {
                // If no connector licence covers this type, upgrade link markup is returned;
                // otherwise the empty string means there is nothing to show.
                if (!Licences.Connectors.HasCloudStorageTypeConnector(Value))
                    return "<href=https://account.product.example?utm_source=App&utm_medium=App>(upgrade to connect)</href>";
                return "";
            }
        }

        public Shared.Enums.SharedDatabaseTypeEnum.DatabaseType DatabaseType
        {
            get
            {
                return Brivitro.Import.Enums.CloudStorageTypeEnum.ToDatabaseType(Value);
            }
        }
    }
}
