using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Enums
{
    /// <summary>
    /// Where files to import can be taken from: the local disk, a cloud storage or an FTP/SFTP
    /// server.
    /// </summary>
    public static class FileImportTypeEnum
    {
        public enum FileImportType
        {
            Local,
            AmazonS3,
            AzureBlobStorage,
            AzureDataLakeStorage,
            FTPSFTP
        }

        /// <summary>
        /// File formats that are not read over FTP/SFTP: Parquet and ORC need random access to
        /// the file, and a Delta Lake table is a folder.
        /// </summary>
        private static readonly string[] formatsNotReadOverFtpSftp = { "PARQUET", "ORC", "DELTA" };

        public static string GetDisplayName(FileImportType fileImportType)
        {
            switch (fileImportType)
            {
                case FileImportType.Local:
                    return "Local file";
                case FileImportType.AmazonS3:
                    return CloudStorageTypeEnum.GetDisplayName(CloudStorageTypeEnum.CloudStorageType.AmazonS3);
                case FileImportType.AzureBlobStorage:
                    return CloudStorageTypeEnum.GetDisplayName(CloudStorageTypeEnum.CloudStorageType.AzureBlobStorage);
                case FileImportType.AzureDataLakeStorage:
                    return CloudStorageTypeEnum.GetDisplayName(CloudStorageTypeEnum.CloudStorageType.AzureDataLakeStorage);
                case FileImportType.FTPSFTP:
                    return "FTP/SFTP";
                default:
                    throw new ArgumentException($"Provided type ({fileImportType}) is not supported.");
            }
        }

        /// <summary>
        /// The cloud storage a type reads from, or null for the local disk and FTP/SFTP.
        /// </summary>
        public static CloudStorageTypeEnum.CloudStorageType? ToCloudStorageType(FileImportType fileImportType)
        {
            switch (fileImportType)
            {
                case FileImportType.AmazonS3:
                    return CloudStorageTypeEnum.CloudStorageType.AmazonS3;
                case FileImportType.AzureBlobStorage:
                    return CloudStorageTypeEnum.CloudStorageType.AzureBlobStorage;
                case FileImportType.AzureDataLakeStorage:
                    return CloudStorageTypeEnum.CloudStorageType.AzureDataLakeStorage;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The places files of the given format (a data lake format value) can be taken from; with
        /// no format given, all of them.
        /// </summary>
        public static IEnumerable<FileImportType> GetFileImportTypes(Enum dataLakeFormat = null)
        {
            var types = Enum.GetValues(typeof(FileImportType)).Cast<FileImportType>();
            if (dataLakeFormat != null && formatsNotReadOverFtpSftp.Contains(dataLakeFormat.ToString(), StringComparer.OrdinalIgnoreCase))
            {
                types = types.Where(x => x != FileImportType.FTPSFTP);
            }
            return types.ToList();
        }
    }
}
