/*
 * Tests Azure Blob Storage access for seven authentication methods and returns a ConnectionResult
 * that carries the tested connection object. TryConnection and TryConnectionAsync parse Param1
 * into an authentication method and pick one private helper per method. Each helper builds an
 * AzureStorageBlobServiceConnection, an AzureStorageBlobContainerConnection or a SAS-based
 * AzureStorageConnection from Host, Password and Param2. Every helper ends in the private
 * TryConnection or TryConnectionAsync overload, which runs the connection's own test. Storage
 * request failures are caught in the public methods, where a SAS token is parsed again to tell an
 * expired token apart from other rejections.
 */
using System;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System.Threading.Tasks;
using Brivitro.Import.Helpers.CloudStorage.AzureStorage;
using Brivitro.Import.Helpers.CloudStorage.AzureStorage.Connections;
using Brivitro.Helpers.Extensions;
using Azure;
using static Brivitro.Import.Helpers.CloudStorage.AzureStorage.AzureStorageAuthentication;
using Azure.Storage;
using Azure.Storage.Blobs;
using Azure.Identity;
using Azure.Core;
using Azure.Storage.Blobs.Models;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    /// <summary>
    /// Has no fields and all helpers are static, so calls share no state through this class.
    /// </summary>
    public class AzureStorageConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Does nothing for any argument, including null.
        /// </summary>
        public void CloseConnection(object connection) { }

        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            // Always empty, because these connections are built from the individual parameter
            // fields in TryConnection rather than from a connection string.
            return String.Empty;
        }

        /// <summary>
        /// Storage errors, unknown methods and other exceptions all become a failed
        /// ConnectionResult instead of an exception; a successful result holds the tested
        /// AzureStorageConnection.
        /// </summary>
        public Models.ConnectionResult TryConnection(Models.TryConnectionParameters tryConnectionParameters)
        {
            // FromString runs outside the try block, so anything it throws reaches the caller. A
            // null result means Param1 named no known method.
            var azureStorageAuth = AzureStorageAuthentication.FromString(tryConnectionParameters.Param1);

            try
            {
                if (azureStorageAuth.HasValue)
                {
                    switch (azureStorageAuth.Value)
                    {
                        // Host is the account name for the key, public container, directory SAS,
                        // Azure AD and account SAS cases. Password carries the access key,
                        // connection string, SAS URL or SAS token. Param2 carries the container
                        // name or the directory path.
                        case AzureStorageAuthenticationEnum.AccessKey:
                            return TryConnectionAccessKey(tryConnectionParameters.Host, tryConnectionParameters.Password);
                        case AzureStorageAuthenticationEnum.PublicContainer:
                            return TryConnectionAzurePublicContainer(tryConnectionParameters.Host, tryConnectionParameters.Param2);
                        case AzureStorageAuthenticationEnum.ConnectionString:
                            return TryConnectionAzureConnectionString(tryConnectionParameters.Password);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureURL:
                            return TryConnectionAzureSharedAccessSignatureURL(tryConnectionParameters.Password);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureDirectory:
                            return TryConnectionAzureSharedAccessSignatureDirectory(tryConnectionParameters.Host, tryConnectionParameters.Param2, tryConnectionParameters.Password);
                        case AzureStorageAuthenticationEnum.AzureADInteractive:
                            return TryConnectionAzureADInteractive(tryConnectionParameters.Host);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureAccount:
                            return TryConnectionAzureSharedAccessSignatureAccount(tryConnectionParameters.Host, tryConnectionParameters.Password);
                    }
                }

                // Reached when Param1 did not parse, or parsed to a method that has no case above.
                return new ConnectionResult(null, "Unknown authentication method", true);
            }
            catch (RequestFailedException reqEx1)
            {
                // The token is parsed only after a request has failed. CheckSasExpiration yields
                // null for non-SAS methods and for tokens it cannot parse.
                var sasAuth = CheckSasExpiration(tryConnectionParameters, azureStorageAuth);
                // A token whose expiry has already passed, for example one that ended yesterday,
                // gets the specific expiry message. A missing expiry or a null parse falls through
                // to the server's message, cut to its first line.
                if (sasAuth?.ExpirationDate != null && sasAuth.ExpirationDate < DateTime.Now)
                    return new ConnectionResult(reqEx1, $"Server failed to authenticate the request - SAS token expired.");

                else
                    return new ConnectionResult(reqEx1, reqEx1.Message.GetFirstLine());
            }
            catch (AggregateException aggrEx) when (aggrEx.InnerException is RequestFailedException reqEx2)
            {
                // Request failures wrapped in an AggregateException report the inner message and
                // skip the SAS expiry check.
                return new ConnectionResult(reqEx2, reqEx2.Message.GetFirstLine());
            }
            catch (Exception ex)
            {
                // Any other failure keeps its full message, for example a malformed SAS URL
                // rejected by the Uri constructor.
                return new ConnectionResult(ex, ex.Message);
            }
        }

        /// <summary>
        /// Uses the same dispatch and error mapping as TryConnection and passes the parameters'
        /// cancellation token to each async helper.
        /// </summary>
        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            var azureStorageAuth = AzureStorageAuthentication.FromString(tryConnectionParameters.Param1);

            try
            {
                if (azureStorageAuth.HasValue)
                {
                    switch (azureStorageAuth.Value)
                    {
                        case AzureStorageAuthenticationEnum.AccessKey:
                            return await TryConnectionAccessKeyAsync(tryConnectionParameters.Host, tryConnectionParameters.Password, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.PublicContainer:
                            return await TryConnectionAzurePublicContainerAsync(tryConnectionParameters.Host, tryConnectionParameters.Param2, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.ConnectionString:
                            return await TryConnectionAzureConnectionStringAsync(tryConnectionParameters.Password, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureURL:
                            return await TryConnectionAzureSharedAccessSignatureURLAsync(tryConnectionParameters.Password, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureDirectory:
                            return await TryConnectionAzureSharedAccessSignatureDirectoryAsync(tryConnectionParameters.Host, tryConnectionParameters.Param2, tryConnectionParameters.Password, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.AzureADInteractive:
                            return await TryConnectionAzureADInteractiveAsync(tryConnectionParameters.Host, tryConnectionParameters.CancellationToken);
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureAccount:
                            return await TryConnectionAzureSharedAccessSignatureAccountAsync(tryConnectionParameters.Host, tryConnectionParameters.Password, tryConnectionParameters.CancellationToken);
                    }
                }

                return new ConnectionResult(null, "Unknown authentication method", true);
            }
            catch (RequestFailedException reqEx1)
            {
                var sasAuth = CheckSasExpiration(tryConnectionParameters, azureStorageAuth);
                if (sasAuth?.ExpirationDate != null && sasAuth.ExpirationDate < DateTime.Now)
                    return new ConnectionResult(reqEx1, $"Server failed to authenticate the request - SAS token expired.");
                else
                    return new ConnectionResult(reqEx1, reqEx1.Message.GetFirstLine());
            }
            catch (AggregateException aggrEx) when (aggrEx.InnerException is RequestFailedException reqEx2)
            {
                return new ConnectionResult(reqEx2, reqEx2.Message.GetFirstLine());
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }

        /// <summary>
        /// Parses the SAS from Password only for the three SAS methods. It returns null for every
        /// other method, for a null method, or when parsing throws, so the catch blocks can call it
        /// without a try block of their own.
        /// </summary>
        private static ParsedSASQuery CheckSasExpiration(TryConnectionParameters tryConnectionParameters, AzureStorageAuthenticationEnum? azureStorageAuth)
        {
            try
            {
                ParsedSASQuery sasAuth = null;
                if (azureStorageAuth != null)
                {
                    switch (azureStorageAuth.Value)
                    {
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureAccount:
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureDirectory:
                            // Account and directory SAS values are parsed as a bare token string.
                            sasAuth = new ParsedSASQuery(tryConnectionParameters.Password);
                            break;
                        case AzureStorageAuthenticationEnum.SharedAccessSignatureURL:
                            // The URL form is parsed from a Uri, so Password must hold an absolute
                            // URL here or the parse fails and null is returned.
                            sasAuth = new ParsedSASQuery(new Uri(tryConnectionParameters.Password));
                            break;
                    }
                }

                return sasAuth;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// For shared-key sign-in, the account name goes both into the credential and into the
        /// connection that locates the account.
        /// </summary>
        private static ConnectionResult TryConnectionAccessKey(string accountName, string accessKey)
        {
            return TryConnection(new AzureStorageBlobServiceConnection(
                new StorageSharedKeyCredential(accountName, accessKey),
                accountName
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAccessKeyAsync(string accountName, string accessKey, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(new AzureStorageBlobServiceConnection(
                new StorageSharedKeyCredential(accountName, accessKey),
                accountName
                ), cancellationToken);
        }

        /// <summary>
        /// A new credential is built on each call, so this class keeps no sign-in between tests.
        /// </summary>
        private static InteractiveBrowserCredential CreateInteractiveBrowserCredential()
        {
            return new InteractiveBrowserCredential(new InteractiveBrowserCredentialOptions
            {
                // Opening embedded browser is not possibe due to Azure security , and generates such error:
                // System.InvalidOperationException: '[AADSTS500113] No reply address is registered for the application. See the Microsoft.IdentityModel.Clients.ActiveDirectory.Desktop NuGet package documentation for the required configuration changes.' 
                // Opening system browser is required.
                BrowserCustomization = new BrowserCustomizationOptions
                {
                    UseEmbeddedWebView = false
                }
            });
        }

        /// <summary>
        /// Builds an account-level connection authorized through the interactive browser
        /// credential.
        /// </summary>
        private static ConnectionResult TryConnectionAzureADInteractive(string accountName)
        {
            return TryConnection(new AzureStorageBlobServiceConnection(
                CreateInteractiveBrowserCredential(),
                accountName
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzureADInteractiveAsync(string accountName, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(new AzureStorageBlobServiceConnection(
                CreateInteractiveBrowserCredential(),
                accountName
                ), cancellationToken);
        }

        /// <summary>
        /// The connection string alone supplies both the account and the credentials.
        /// </summary>
        private static ConnectionResult TryConnectionAzureConnectionString(string connectionString)
        {
            return TryConnection(new AzureStorageBlobServiceConnection(
                connectionString
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzureConnectionStringAsync(string connectionString, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(new AzureStorageBlobServiceConnection(
                connectionString
                ), cancellationToken);
        }

        /// <summary>
        /// Builds a container-level connection from the account and container names only; no
        /// credential is passed.
        /// </summary>
        private static ConnectionResult TryConnectionAzurePublicContainer(string accountName, string containerName)
        {
            return TryConnection(new AzureStorageBlobContainerConnection(
                accountName,
                containerName
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzurePublicContainerAsync(string accountName, string containerName, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(new AzureStorageBlobContainerConnection(
                accountName,
                containerName
                ), cancellationToken);
        }

        /// <summary>
        /// Wraps the account SAS in an AzureSasCredential and applies it to the account's service
        /// connection.
        /// </summary>
        private static ConnectionResult TryConnectionAzureSharedAccessSignatureAccount(string accountName, string sharedAccessSignature)
        {
            return TryConnection(new AzureStorageBlobServiceConnection(
                new AzureSasCredential(sharedAccessSignature),
                accountName
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzureSharedAccessSignatureAccountAsync(string accountName, string sharedAccessSignature, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(new AzureStorageBlobServiceConnection(
                new AzureSasCredential(sharedAccessSignature),
                accountName
                ), cancellationToken);
        }

        /// <summary>
        /// Passes the directory SAS to CreateConnectionFromSASToken together with the account name
        /// and the Param2 path.
        /// </summary>
        private static ConnectionResult TryConnectionAzureSharedAccessSignatureDirectory(string accountName, string path, string sharedAccessSignature)
        {
            return TryConnection(AzureStorageConnection.CreateConnectionFromSASToken(
                sharedAccessSignature,
                accountName,
                path
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzureSharedAccessSignatureDirectoryAsync(string accountName, string path, string sharedAccessSignature, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(AzureStorageConnection.CreateConnectionFromSASToken(
                sharedAccessSignature,
                accountName,
                path
                ), cancellationToken);
        }

        /// <summary>
        /// The whole SAS URL both locates the resource and carries the token. A malformed value
        /// throws UriFormatException, which the public methods turn into a failed result.
        /// </summary>
        private static ConnectionResult TryConnectionAzureSharedAccessSignatureURL(string sasURL)
        {
            return TryConnection(AzureStorageConnection.CreateConnectionFromSASUri(
                new Uri(sasURL)
                ));
        }
        private static async Task<ConnectionResult> TryConnectionAzureSharedAccessSignatureURLAsync(string sasURL, System.Threading.CancellationToken cancellationToken)
        {
            return await TryConnectionAsync(AzureStorageConnection.CreateConnectionFromSASUri(
                new Uri(sasURL)
                ), cancellationToken);
        }

        /// <summary>
        /// Every synchronous helper ends here. When the test returns false, the result has the
        /// message "Error", still carries the connection and sets FailedConnection. Exceptions
        /// thrown by TestConnection propagate to the catch blocks of the public method.
        /// </summary>
        private static ConnectionResult TryConnection(AzureStorageConnection connection)
        {
            if (!connection.TestConnection())
            {
                return new ConnectionResult(null, "Error", connection)
                { 
                    FailedConnection = true
                };
            }

            return new ConnectionResult(connection: connection);
        }
        /// <summary>
        /// Async counterpart of the helper above; it passes the cancellation token to
        /// TestConnectionAsync.
        /// </summary>
        private static async Task<ConnectionResult> TryConnectionAsync(AzureStorageConnection connection, System.Threading.CancellationToken cancellationToken)
        {
            if (!await connection.TestConnectionAsync(cancellationToken))
            {
                return new ConnectionResult(null, "Error", connection)
                {
                    FailedConnection = true
                };
            }

            return new ConnectionResult(connection: connection);
        }
    }
}
