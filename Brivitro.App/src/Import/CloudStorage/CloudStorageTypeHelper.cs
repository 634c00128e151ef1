/*
 * Maps a cloud storage type to its icon in the shared resources.
 */
using System;
using System.Drawing;
using Brivitro.Import.Enums;

namespace Brivitro.App.Import.CloudStorage
{
    public static class CloudStorageTypeHelper
    {
        /// <summary>
        /// The same icons FileImportTypeHelper shows for these storages; a type without a case
        /// throws ArgumentException.
        /// </summary>
        public static Image GetImage(CloudStorageTypeEnum.CloudStorageType cloudStorageType)
        {
            switch (cloudStorageType)
            {
                case CloudStorageTypeEnum.CloudStorageType.AmazonS3:
                    return Brivitro.Resources.Resources.amazon_s3;
                case CloudStorageTypeEnum.CloudStorageType.AzureBlobStorage:
                    return Brivitro.Resources.Resources.azure_blob_storage_16;
                case CloudStorageTypeEnum.CloudStorageType.AzureDataLakeStorage:
                    return Brivitro.Resources.Resources.azure_data_lake_storage_16;
                default:
                    // The exception message is only the parameter name. An enum member added
                    // without a case here makes the method throw for that type.
                    throw new ArgumentException(nameof(cloudStorageType));
            }
        }
    }
}
