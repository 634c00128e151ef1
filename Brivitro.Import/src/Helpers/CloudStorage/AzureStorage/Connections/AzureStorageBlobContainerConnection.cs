using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.CloudStorage.AzureStorage.Connections;

/// <summary>
/// A connection to one blob container, optionally limited to the blobs under a folder.
/// </summary>
public class AzureStorageBlobContainerConnection : AzureStorageConnection
{
    /// <summary>
    /// A public container, read without credentials.
    /// </summary>
    public AzureStorageBlobContainerConnection(string accountName, string containerName)
    {
        Client = new BlobContainerClient(new Uri($"https://{accountName}.blob.core.windows.net/{containerName}"));
    }

    /// <summary>
    /// A container URL, which may carry a SAS token in its query.
    /// </summary>
    public AzureStorageBlobContainerConnection(Uri containerUri, string prefix = null)
    {
        Client = new BlobContainerClient(containerUri);
        Prefix = prefix;
    }

    public BlobContainerClient Client { get; }

    public string Prefix { get; }

    public override bool TestConnection()
    {
        _ = Client.GetBlobs(BlobTraits.None, BlobStates.None, Prefix, default).AsPages(default, 1).FirstOrDefault();
        return true;
    }

    public override async Task<bool> TestConnectionAsync(CancellationToken cancellationToken)
    {
        await foreach (var _ in Client.GetBlobsAsync(BlobTraits.None, BlobStates.None, Prefix, cancellationToken).AsPages(default, 1))
        {
            break;
        }
        return true;
    }
}
