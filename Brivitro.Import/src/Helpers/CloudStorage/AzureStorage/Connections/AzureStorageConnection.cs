using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.CloudStorage.AzureStorage.Connections;

/// <summary>
/// A connection to Azure Blob Storage, either to the whole account or to one container.
/// Storage errors throw Azure.RequestFailedException.
/// </summary>
public abstract class AzureStorageConnection
{
    /// <summary>
    /// Reads the first page of the listing (containers or blobs); true when the request succeeds.
    /// </summary>
    public abstract bool TestConnection();

    public abstract Task<bool> TestConnectionAsync(CancellationToken cancellationToken);

    /// <summary>
    /// A container connection signed with a SAS token; path is "container" or
    /// "container/folder", and only blobs under the folder are listed.
    /// </summary>
    public static AzureStorageConnection CreateConnectionFromSASToken(string sasToken, string accountName, string path)
    {
        var parts = (path ?? string.Empty).Trim('/').Split('/', 2);
        var containerUri = new UriBuilder($"https://{accountName}.blob.core.windows.net/{parts[0]}")
        {
            Query = (sasToken ?? string.Empty).TrimStart('?')
        }.Uri;
        return new AzureStorageBlobContainerConnection(containerUri, parts.Length > 1 ? parts[1] : null);
    }

    /// <summary>
    /// A SAS URL without a path gives an account connection; with a path, its first segment is
    /// the container and the rest the folder.
    /// </summary>
    public static AzureStorageConnection CreateConnectionFromSASUri(Uri sasUri)
    {
        var path = sasUri.AbsolutePath.Trim('/');
        if (string.IsNullOrEmpty(path))
        {
            return new AzureStorageBlobServiceConnection(sasUri);
        }

        var parts = path.Split('/', 2);
        var containerUri = new UriBuilder(sasUri) { Path = parts[0] }.Uri;
        return new AzureStorageBlobContainerConnection(containerUri, parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : null);
    }
}
