/*
 * Builds a file location from the location models of two SDKs, the Synapse artifacts models and
 * the Data Factory management models, reading each part through
 * ExpressionsHelper.GetPropertyValueFromDatasetProperties. Location is not stored; it is rebuilt
 * from the current container, folder and file values on every read, so changing a property changes
 * the path. RuntimePath joins the same parts after each one has been resolved against a
 * RunEnvironment's parameters.
 */
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using Serilog;
using System;
using System.Data.Common;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    /// <summary>
    /// The location of a file as container, folder and file name. Location joins the parts that are
    /// not empty.
    /// </summary>
    public class AzureFileDetails
    {
        public string ContainerName { get; set; } = string.Empty;
        public string FolderPath { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// The container is passed as the last argument, yet PreparePath places it first in the
        /// path. For example, container "c", an empty folder and file "f.csv" give "c/f.csv".
        /// </summary>
        public string Location { get => PreparePath(this.FolderPath, this.FileName, this.ContainerName); }
        /// <summary>
        /// The joined path is tested once, rather than each part on its own.
        /// </summary>
        public bool ContainsExpressions => ExpressionsHelper.ContainsExpression(Location);

        /// <summary>
        /// Each constructor in the first group has a twin later in the class that takes the Data
        /// Factory management model and maps its fields the same way.
        /// </summary>
        public AzureFileDetails(AzureBlobStorageLocation azureBlobStorageLocation)
        {
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.FileName);
            this.ContainerName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.Container);
        }

        public AzureFileDetails(AzureBlobFSLocation azureBlobFSLocation)
        {
            // For this location type, the file system name takes the container slot.
            this.ContainerName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FileSystem);
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FileName);
        }

        /// <summary>
        /// S3 locations carry no container here; the bucket is held in the connection details
        /// instead.
        /// </summary>
        public AzureFileDetails(AmazonS3Location amazonS3Location)
        {
            // ContainerName keeps its empty default, so Location holds only the folder and the
            // file name.
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonS3Location.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonS3Location.FileName);
        }

        public AzureFileDetails(Microsoft.Azure.Management.DataFactory.Models.AzureBlobStorageLocation azureBlobStorageLocation)
        {
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.FileName);
            this.ContainerName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobStorageLocation.Container);
        }

        public AzureFileDetails(Microsoft.Azure.Management.DataFactory.Models.AzureBlobFSLocation azureBlobFSLocation)
        {
            this.ContainerName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FileSystem);
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(azureBlobFSLocation.FileName);
        }

        public AzureFileDetails(Microsoft.Azure.Management.DataFactory.Models.AmazonS3Location amazonS3Location)
        {
            this.FolderPath = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonS3Location.FolderPath);
            this.FileName = ExpressionsHelper.GetPropertyValueFromDatasetProperties(amazonS3Location.FileName);
        }

        /// <summary>
        /// Empty parts are dropped and each part is trimmed of slashes before joining; for example,
        /// ("/a/", "f.csv", "c") gives "c/a/f.csv".
        /// </summary>
        private static string PreparePath(string folderPath, string filePath, string firstElement = "")
        {
            // The filter runs before the trim, so a part made only of slashes passes the filter
            // and joins as an empty segment. Slashes inside a part are kept.
            return string.Join("/", new string[] { firstElement, folderPath, filePath }.Where(part => !string.IsNullOrEmpty(part)).Select(part => part.Trim('/')));
        }

        /// <summary>
        /// Resolves each part against the run's parameters before joining them.
        /// </summary>
        public string RuntimePath(RunEnvironment runEnvironment)
        {
            // GetExpressionValue returns null or empty input unchanged, so an empty part is still
            // dropped. Any expression it cannot match to a parameter is left in the path as text.
            return PreparePath(runEnvironment.GetExpressionValue(FolderPath), runEnvironment.GetExpressionValue(FileName), runEnvironment.GetExpressionValue(ContainerName));
        }
    }
}
