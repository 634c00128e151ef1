/*
 * Holds connection details for an object in Azure Blob Storage, keeping its key and a computed
 * https location.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Shared.Enums;

namespace Brivitro.OpenLineageConnector.Models;

public class AzureBlobStorageConnectionDetails : ConnectionDetails
{
   public string ObjectKey { get; set; }
   public string Location { get; set; }
   public AzureBlobStorageConnectionDetails(string accountName, string containerName, string objectKey, string databaseType = null) : base(accountName, accountName, null, databaseType)
   {
      ObjectKey = objectKey; 
      // No domain is passed here, so Location always uses the default blob domain.
      Location = AzureBlobStorageUrlConverter.ConvertToLocationUrl(accountName, containerName, objectKey);
   }
}
