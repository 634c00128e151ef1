/*
 * Wraps a BlobServiceClient for one storage account and checks that the account can be reached by
 * listing its containers. The client can be built from a shared key, a token credential, a SAS
 * credential, a connection string or a SAS-bearing account URL. The three credential constructors
 * derive the endpoint from the account name, while the other two take it from their argument.
 * Client is set once in the constructor and never replaced.
 */
using Azure;
using Azure.Core;
using Azure.Storage;
using Azure.Storage.Blobs;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.CloudStorage.AzureStorage.Connections;

/// <summary>
/// A connection to a whole storage account (its blob service).
/// </summary>
public class AzureStorageBlobServiceConnection : AzureStorageConnection
{
    public AzureStorageBlobServiceConnection(StorageSharedKeyCredential credential, string accountName)
    {
        Client = new BlobServiceClient(GetServiceUri(accountName), credential);
    }

    public AzureStorageBlobServiceConnection(TokenCredential credential, string accountName)
    {
        Client = new BlobServiceClient(GetServiceUri(accountName), credential);
    }

    public AzureStorageBlobServiceConnection(AzureSasCredential credential, string accountName)
    {
        Client = new BlobServiceClient(GetServiceUri(accountName), credential);
    }

    public AzureStorageBlobServiceConnection(string connectionString)
    {
        Client = new BlobServiceClient(connectionString);
    }

    /// <summary>
    /// An account URL that carries its own SAS token in the query.
    /// </summary>
    public AzureStorageBlobServiceConnection(Uri serviceSasUri)
    {
        Client = new BlobServiceClient(serviceSasUri);
    }

    public BlobServiceClient Client { get; }

    public override bool TestConnection()
    {
        // Fetches only the first page, with a page size hint of one, so the check costs a single
        // list request. Failures reach the caller as exceptions from the SDK, and the method never
        // returns false.
        _ = Client.GetBlobContainers().AsPages(default, 1).FirstOrDefault();
        return true;
    }

    public override async Task<bool> TestConnectionAsync(CancellationToken cancellationToken)
    {
        // Leaves the loop after the first page, so at most one list request is sent.
        await foreach (var _ in Client.GetBlobContainersAsync(cancellationToken: cancellationToken).AsPages(default, 1))
        {
            break;
        }
        return true;
    }

    /// <summary>
    /// The account name becomes the first host label of the public blob endpoint and is inserted as
    /// given, without checks.
    /// </summary>
    private static Uri GetServiceUri(string accountName)
    {
        return new Uri($"https://{accountName}.blob.core.windows.net");
    }
}
