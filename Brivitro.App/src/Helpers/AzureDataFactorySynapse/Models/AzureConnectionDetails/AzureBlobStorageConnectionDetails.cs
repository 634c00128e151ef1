/*
 * Derives a base URL and a container name for blob storage from whichever endpoint setting a blob
 * or Data Lake linked service carries, for both the Synapse artifacts and the Data Factory
 * management models. Each constructor picks one helper, which parses the setting and writes
 * ContainerName and BaseUrl on the inherited class. Every helper swallows its errors, so a bad
 * setting leaves both values unset.
 */
using Azure;
using Azure.Analytics.Synapse.Artifacts.Models;
using System;
using System.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public class AzureBlobStorageConnectionDetails : AzureFileStorageConnectionDetails
    {
        /// <summary>
        /// Settings are tried in this order: connection string, SAS URI, container URI, and the
        /// first non-empty one wins. A value that is not a string, such as an expression object,
        /// casts to null and is skipped.
        /// </summary>
        public AzureBlobStorageConnectionDetails(AzureBlobStorageLinkedService azureBlobStorageLinkedService)
        {
            if (!string.IsNullOrEmpty(azureBlobStorageLinkedService.ConnectionString as string))
            {
                ProcessConnectionString(azureBlobStorageLinkedService.ConnectionString as string);
                return;
            }

            if (!string.IsNullOrEmpty(azureBlobStorageLinkedService.SasUri as string))
            {
                ProcessSasUri(azureBlobStorageLinkedService.SasUri as string);
                return;
            }

            if (!string.IsNullOrEmpty(azureBlobStorageLinkedService.ContainerUri as string))
            {
                ProcessContainerUri(azureBlobStorageLinkedService.ContainerUri as string);
                return;
            }
        }

        public AzureBlobStorageConnectionDetails(AzureBlobFSLinkedService azureBlobFSLinkedService)
        {
            if (!string.IsNullOrEmpty(azureBlobFSLinkedService.Url as string))
            {
                ProcessContainerUri(azureBlobFSLinkedService.Url as string);
            }
        }

        /// <summary>
        /// The management model is checked only for a connection string and a SAS URI; with
        /// neither, nothing is set.
        /// </summary>
        public AzureBlobStorageConnectionDetails(Microsoft.Azure.Management.DataFactory.Models.AzureBlobStorageLinkedService azureBlobStorageLinkedService)
        {
            if (!string.IsNullOrEmpty(azureBlobStorageLinkedService.ConnectionString as string))
            {
                ProcessConnectionString(azureBlobStorageLinkedService.ConnectionString as string);
                return;
            }

            if (!string.IsNullOrEmpty(azureBlobStorageLinkedService.SasUri as string))
            {
                ProcessSasUri(azureBlobStorageLinkedService.SasUri as string);
                return;
            }
        }

        public AzureBlobStorageConnectionDetails(Microsoft.Azure.Management.DataFactory.Models.AzureBlobFSLinkedService azureBlobFSLinkedService)
        {
            if (!string.IsNullOrEmpty(azureBlobFSLinkedService.Url as string))
            {
                ProcessContainerUri(azureBlobFSLinkedService.Url as string);
            }
        }

        /// <summary>
        /// Example: "AccountName=acct;EndpointSuffix=core.windows.net" gives ContainerName "acct"
        /// and a base URL built from https and host "acct.blob.core.windows.net". Without
        /// EndpointSuffix the host ends in "blob." because the null suffix formats as empty text.
        /// Key lookup ignores case.
        /// </summary>
        private void ProcessConnectionString(string connectionString)
        {
            try
            {
                var connectionBuilder = new System.Data.Common.DbConnectionStringBuilder() { ConnectionString = connectionString };

                connectionBuilder.TryGetValue("AccountName", out object accountName);
                connectionBuilder.TryGetValue("EndpointSuffix", out object endpointSuffix);

                if (!string.IsNullOrEmpty(accountName as string))
                {
                    this.ContainerName = accountName as string;
                    this.BaseUrl = CreateBaseUrl("https", $"{accountName}.blob.{endpointSuffix}");
                }
            }
            catch
            {
            }
        }

        private void ProcessSasUri(string sasUri)
        {
            try
            {
                // If TryCreate fails, uri is null and the next line throws, which the empty catch
                // absorbs; a relative URI also throws on Host.
                Uri.TryCreate(sasUri, UriKind.RelativeOrAbsolute, out Uri uri);
                var containerName = uri.Host.Split('.').FirstOrDefault();

                this.ContainerName = containerName;
                this.BaseUrl = CreateBaseUrl("https", uri.Host);
            }
            catch
            {
            }
        }

        private void ProcessContainerUri(string containerUri)
        {
            try
            {
                containerUri = containerUri.Replace("dfs.core.windows.net", "blob.core.windows.net");
                Uri.TryCreate(containerUri, UriKind.RelativeOrAbsolute, out Uri uri);
                var containerName = uri.Host.Split('.').FirstOrDefault();

                this.ContainerName = containerName;
                this.BaseUrl = CreateBaseUrl("https", uri.Host);
            }
            catch
            {
            }
        }
    }
}
