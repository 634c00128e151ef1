/*
 * Builds an https location URL for a blob from its account, container and object path.
 */
using System;

namespace Brivitro.OpenLineageConnector;

public static class AzureBlobStorageUrlConverter
{
   private const string DEFAULT_AZURE_BLOB_STORAGE_DOMAIN = "blob.core.windows.net";

   public static string ConvertToLocationUrl(string accountName, string containerName, string path, string domain = DEFAULT_AZURE_BLOB_STORAGE_DOMAIN)
   {
      path = string.IsNullOrWhiteSpace(path) ? string.Empty : path.Trim('/');
      var result = new UriBuilder
      {
         Scheme = "https",
         Host = $"{accountName}.{domain}",
         Path = $"{containerName}/{path}"
      };

      return result.ToString();
   }
}
