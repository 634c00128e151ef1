/*
 * Wraps one file import type for display, deriving its name, icon and licence hint from the stored
 * value on every read. The licence check first goes through a nullable mapping to a cloud storage
 * type.
 */
using System.Drawing;
using Brivitro.Import.Enums;

namespace Brivitro.App.Import.CloudStorage
{
    public class FileImportTypeObject
    {
        public FileImportTypeObject(FileImportTypeEnum.FileImportType fileImportType)
        {
            Value = fileImportType;
        }

        public FileImportTypeEnum.FileImportType Value { get; private set; }

        public string DisplayName
        {
            get
            {
                return FileImportTypeEnum.GetDisplayName(Value);
            }
        }

        public Image Image
        {
            get
            {
                return FileImportTypeHelper.GetImage(Value);
            }
        }

        public string URL
        {
            get
            {
                var cloudStorageType = FileImportTypeEnum.ToCloudStorageType(Value);
                // A type with no cloud storage mapping needs no connector licence, so it gets no
                // link.
                if (cloudStorageType == null)
                    return string.Empty;
                // Only mapped types reach this check; an unlicensed one gets the upgrade link
                // markup.
                if (!Licences.Connectors.HasCloudStorageTypeConnector(cloudStorageType.Value))
                    return "<href=https://account.product.example?utm_source=App&utm_medium=App>(upgrade to connect)</href>";
                return string.Empty;
            }
        }
    }
}
