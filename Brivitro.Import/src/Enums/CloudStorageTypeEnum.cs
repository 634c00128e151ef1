/*
 * Lists the cloud storages imports can read from and maps each one to a display name and to the
 * shared database type it is stored under. IsValidDatabaseString goes the other way, from a
 * database type code to whether any cloud storage maps to it.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Import.Enums
{
    /// <summary>
    /// The cloud storages files can be imported from, each with the database type its documentation
    /// is stored under.
    /// </summary>
    public static class CloudStorageTypeEnum
    {
        public enum CloudStorageType
        {
            AmazonS3,
            AzureBlobStorage,
            AzureDataLakeStorage
        }

        public static string GetDisplayName(CloudStorageType cloudStorageType)
        {
            switch (cloudStorageType)
            {
                case CloudStorageType.AmazonS3:
                    return "Amazon S3";
                case CloudStorageType.AzureBlobStorage:
                    return "Azure Blob Storage";
                case CloudStorageType.AzureDataLakeStorage:
                    return "Azure Data Lake Storage";
                // Reached only by a value outside the enum, such as one cast from an unknown int.
                default:
                    throw new ArgumentException($"Provided type ({cloudStorageType}) is not supported.");
            }
        }

        public static SharedDatabaseTypeEnum.DatabaseType ToDatabaseType(CloudStorageType cloudStorageType)
        {
            switch (cloudStorageType)
            {
                case CloudStorageType.AmazonS3:
                    return SharedDatabaseTypeEnum.DatabaseType.AmazonS3;
                case CloudStorageType.AzureBlobStorage:
                    return SharedDatabaseTypeEnum.DatabaseType.AzureBlobStorage;
                case CloudStorageType.AzureDataLakeStorage:
                    return SharedDatabaseTypeEnum.DatabaseType.AzureDataLake;
                default:
                    // Reached only by a value outside the enum; IsValidDatabaseString never passes
                    // one, since it loops over the defined values.
                    throw new ArgumentException($"Provided type ({cloudStorageType}) is not supported.");
            }
        }

        /// <summary>
        /// Whether the database type code is the type of one of the cloud storages.
        /// </summary>
        public static bool IsValidDatabaseString(string databaseType)
        {
            var type = SharedDatabaseTypeEnum.StringToType(databaseType);
            // A null result from StringToType counts as not a cloud storage.
            if (type == null)
            {
                return false;
            }
            // Every enum value is checked through ToDatabaseType, so a new storage with a mapping
            // is accepted without changing this loop; e.g. a code that parses to AzureDataLake
            // matches AzureDataLakeStorage and returns true.
            foreach (CloudStorageType cloudStorageType in Enum.GetValues(typeof(CloudStorageType)))
            {
                if (ToDatabaseType(cloudStorageType) == type)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
