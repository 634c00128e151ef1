/*
 * Maps each file import type to a resource icon and builds the list of display wrappers that
 * callers bind to. Each wrapper fetches its icon back through GetImage.
 */
using System;
using System.Drawing;
using System.Linq;
using Brivitro.App.Import.DataLake;

namespace Brivitro.App.Import.CloudStorage
{
    public class FileImportTypeHelper
    {
        public static Image GetImage(Brivitro.Import.Enums.FileImportTypeEnum.FileImportType cloudStorageType)
        {
            switch (cloudStorageType)
            {
                case Brivitro.Import.Enums.FileImportTypeEnum.FileImportType.Local:
                    return Brivitro.Resources.Resources.local_file_16;
                case Brivitro.Import.Enums.FileImportTypeEnum.FileImportType.AmazonS3:
                    return Brivitro.Resources.Resources.amazon_s3;
                case Brivitro.Import.Enums.FileImportTypeEnum.FileImportType.AzureBlobStorage:
                    return Brivitro.Resources.Resources.azure_blob_storage_16;
                case Brivitro.Import.Enums.FileImportTypeEnum.FileImportType.AzureDataLakeStorage:
                    return Brivitro.Resources.Resources.azure_data_lake_storage_16;
                case Brivitro.Import.Enums.FileImportTypeEnum.FileImportType.FTPSFTP:
                    return Brivitro.Resources.Resources.FTP_SFTP_16;
                // Any enum value without a case here throws, so a new file import type needs a
                // case here or reading FileImportTypeObject.Image for it throws.
                default:
                    throw new ArgumentException(nameof(cloudStorageType));
            }
        }

        /// <summary>
        /// The optional data lake type is passed through to narrow the types returned. The results
        /// are wrapped and sorted by display name, so the list order follows the names rather than
        /// the enum values.
        /// </summary>
        public static FileImportTypeObject[] GetFileImportTypeObjects(DataLakeTypeEnum.DataLakeType? dataLakeType = null)
        {
            return Brivitro.Import.Enums.FileImportTypeEnum.GetFileImportTypes(dataLakeType)
                .Select(x => new FileImportTypeObject(x))
                .OrderBy(x => x.DisplayName)
                .ToArray();
        }
    }
}
