/*
 * Turns generic connection parameters into Elasticsearch connection strings, and those strings
 * back into NEST ElasticClient instances that can be tested. The public GetConnectionString picks
 * one of three key/value shapes: cloud id with API key, cloud id with username and password, or
 * on-premise. GetElasticClient parses the string and picks on-premise or cloud by which keys are
 * present. TryConnection and TryConnectionAsync build a client and call RootNodeInfo, then wrap
 * either the client or the caught exception and a readable message in a ConnectionResult. The key
 * names written by the private builders must match the names the client factories read.
 */
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Import.Helpers.Elasticsearch;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Settings.Cryptography;
using Brivitro.Shared.Enums;
using Elasticsearch.Net;
using Nest;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

/// <summary>
/// Supports two modes: an on-premise host with a protocol and port, or a cloud id with either a
/// username and password or an API key.
/// </summary>
public class ElasticsearchConnectionsSupport : IConnectionsSupport
{
    /// <summary>
    /// Default scheme used both when the host has no "://" prefix and when a parsed string lacks a
    /// protocol key. Uri treats schemes case-insensitively, so "HTTP" is accepted.
    /// </summary>
    private const string HTTP = "HTTP";
    /// <summary>
    /// Kept as a string because it is only interpolated into the endpoint URI.
    /// </summary>
    private const string DEFAULT_ELASTICSEARCH_PORT = "9200";

    /// <summary>
    /// Left empty; NEST clients need no explicit close here.
    /// </summary>
    public void CloseConnection(object connection)
    {
    }

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        // Fails before any enum parsing, so a null object never reaches the Param accessors.
        if (parameters == null) throw new ArgumentException("Connection parameters object cannot be null.");

        // Param3 selects the connection type and Param4 the authentication type. For a cloud id,
        // Password carries the API key unless username and password auth is chosen.
        ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum connTypeEnum = ElasticsearchConnectionType.StringToType(parameters.Param3);
        ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum authTypeEnum = ElasticsearchAuthenticationType.StringToType(parameters.Param4);

        // Any connection type other than CloudId, including values StringToType maps elsewhere,
        // falls through to the on-premise shape.
        if (connTypeEnum == ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum.CloudId)
        {
            if (authTypeEnum == ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum.UsernameAndPassword)
            {
                return GetConnectionString(parameters.Host, parameters.Login, parameters.Password);
            }

            // Here Host holds the cloud id and Password holds the API key, giving a string of the
            // form cloudId=…;apiKey=….
            return GetConnectionString(parameters.Host, parameters.Password);
        }

        // Param1 is a "true"/"false" flag and Param2 the encrypted CA fingerprint.
        return GetConnectionString(
            parameters.Host,
            parameters.Login, parameters.Password,
            parameters.Port,
            parameters.Param1, 
            parameters.Param2);
    }

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        ElasticClient elasticClient;
        try
        {
            // Building the client can throw ArgumentException for a string without host or
            // cloudId. That lands in the general catch and returns its message.
            elasticClient = GetElasticClient(tryConnectionParameters.ConnectionStringBuilder());

            // The result of Ping is ignored. Only RootNodeInfo decides success.
            elasticClient.Ping();
            // The task is not awaited. Reading Result blocks until it finishes, and a faulted task
            // surfaces as AggregateException, which goes to the general catch.
            var result = elasticClient.RootNodeInfoAsync();
            // An invalid response is rethrown so that it goes through the same message mapping as
            // a thrown client error.
            if (!result.Result.IsValid)
            {
                throw result.Result.OriginalException;
            }
        }
        catch (ElasticsearchClientException ex)
        {
            // When ElasticsearchExceptionsHandler.IsHttpExceptionInStack returns true, a fixed
            // hint about host, port, protocol and fingerprint replaces the raw message.
            if (ElasticsearchExceptionsHandler.IsHttpExceptionInStack(ex))
                return new ConnectionResult(ex, "Make sure host and port values are correct. Verify if provided protocol - http or https - is correct. Check if CA Fingerprint should be provided - is SSL required?");

            // Otherwise the inner exception's message is preferred when one exists, else the outer
            // one's.
            return new ConnectionResult(ex, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }

        // The live client itself becomes the connection. CloseConnection does nothing with it
        // later.
        return new ConnectionResult(connection: elasticClient);
    }

    /// <summary>
    /// Same order and message mapping as TryConnection, but both calls are awaited and receive the
    /// caller's cancellation token.
    /// </summary>
    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        ElasticClient client;
        try
        {
            client = GetElasticClient(tryConnectionParameters.ConnectionStringBuilder());

            // As in the synchronous path, the ping response is discarded.
            await client.PingAsync(ct: tryConnectionParameters.CancellationToken);
            var result = await client.RootNodeInfoAsync(ct: tryConnectionParameters.CancellationToken);
            if (!result.IsValid)
            {
                throw result.OriginalException;
            }
        }
        catch (ElasticsearchClientException ex)
        {
            if (ElasticsearchExceptionsHandler.IsHttpExceptionInStack(ex))
                return new ConnectionResult(ex, "Make sure host and port values are correct. Verify if provided protocol - http or https - is correct. Check if CA Fingerprint should be provided - is SSL required?");

            return new ConnectionResult(ex, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }

        return new ConnectionResult(connection: client);
    }

    /// <summary>
    /// Writes the keys GetCloudElasticClient checks for its API key branch.
    /// </summary>
    private string GetConnectionString(string cloudId, string apiKey)
    {
        var builder = new DbConnectionStringBuilder()
        {
            { "cloudId", cloudId },
            { "apiKey", apiKey }
        };

        return builder.ConnectionString;
    }

    /// <summary>
    /// Writes the "username" key, which GetCloudElasticClient checks before "apiKey".
    /// </summary>
    private string GetConnectionString(string cloudId, string username, string password)
    {
        var builder = new DbConnectionStringBuilder()
        {
            { "cloudId", cloudId },
            { "username", username },
            { "password", password }
        };

        return builder.ConnectionString;
    }

    private string GetConnectionString(string host, string login, string password, int? port, string isCaFingerptintProvidedString, string caFingerprintEncrypted)
    {
        
        var builder = new DbConnectionStringBuilder();
        var uri = host.Split(new string[] { "://" }, StringSplitOptions.None);
        var protocol = HTTP;
        var hostOnly = host;

        if (uri.Length > 1)
        {
            var protocolStringPosition = 0;
            var hostOnlyPosition = 1;
            protocol = uri[protocolStringPosition];
            hostOnly = uri[hostOnlyPosition];
        }

        builder.Add("protocol", protocol);
        builder.Add("host", hostOnly);
        // DbConnectionStringBuilder removes a key when given a null value. So a null port leaves
        // no port key and the reader falls back to 9200, and a null login likewise leaves no login
        // key.
        builder.Add("port", port);
        builder.Add("login", login);
        builder.Add("password", password);
        bool isCaFingerptintProvided;
        // The fingerprint is decrypted and stored only when the flag parses as true and an
        // encrypted value is present.
        if (bool.TryParse(isCaFingerptintProvidedString, out isCaFingerptintProvided) && !string.IsNullOrEmpty(caFingerprintEncrypted) && isCaFingerptintProvided)
        {
            // Stored decrypted, so GetOnPremiseElasticClient can pass it to the client as is.
            var caFingerprintDecrypted = new SimpleAES().DecryptString(caFingerprintEncrypted);
            builder.Add("caFingerprint", caFingerprintDecrypted);
        }

        return builder.ConnectionString;
    }

    /// <summary>
    /// The only entry point from a string to a client. TryConnection and TryConnectionAsync both
    /// call it.
    /// </summary>
    public static ElasticClient GetElasticClient(string connectionString)
    {
        var dbConnectionStringBuilder = new DbConnectionStringBuilder
        {
            ConnectionString = connectionString,
        };

        // Host is checked before cloudId, so a string holding both is treated as on-premise.
        if (dbConnectionStringBuilder.ContainsKey("host"))
        {
            return GetOnPremiseElasticClient(dbConnectionStringBuilder);
        }

        if (dbConnectionStringBuilder.ContainsKey("cloudId"))
        {
            return GetCloudElasticClient(dbConnectionStringBuilder);
        }

        throw new ArgumentException("Host or Cloud Id cannot be empty!");
    }

    private static ElasticClient GetOnPremiseElasticClient(DbConnectionStringBuilder dbConnectionStringBuilder)
    {
        // Missing protocol defaults to HTTP, matching the builder's default.
        if (!dbConnectionStringBuilder.TryGetValue("protocol", out var providedProtocol))
            providedProtocol = HTTP;

        if (!dbConnectionStringBuilder.TryGetValue("host", out var host))
            throw new ArgumentException("Host cannot be empty!");

        // Port falls back to 9200 only when the key is absent.
        if (!dbConnectionStringBuilder.TryGetValue("port", out var port))
            port = DEFAULT_ELASTICSEARCH_PORT;

        // Absent keys leave these values null, which the checks below use to skip authentication
        // and fingerprint setup.
        dbConnectionStringBuilder.TryGetValue("login", out var login);
        dbConnectionStringBuilder.TryGetValue("password", out var password);
        dbConnectionStringBuilder.TryGetValue("caFingerprint", out var caFingerprint);

        var config = new ConnectionSettings(new Uri($"{providedProtocol}://{host}:{port}"))
            .PingTimeout(TimeSpan.FromSeconds(CommandsWithTimeout.Timeout))
            .RequestTimeout(TimeSpan.FromSeconds(CommandsWithTimeout.Timeout));

        // Basic auth is used only when a login key exists. The password may still be null.
        if (login != null)
        {
            config.BasicAuthentication(login as string, password as string);
        }

        if (caFingerprint != null)
        {
            // Makes the client check the server's certificate against the decrypted CA
            // fingerprint.
            config.CertificateFingerprint(caFingerprint as string);
        }

        // Sends the compatibility header that newer servers expect from this client.
        config.EnableApiVersioningHeader();

        return new ElasticClient(config);
    }

    /// <summary>
    /// Unlike the on-premise path, neither cloud branch sets timeouts or the API versioning header,
    /// so client defaults apply.
    /// </summary>
    private static ElasticClient GetCloudElasticClient(DbConnectionStringBuilder dbConnectionStringBuilder)
    {
        if (!dbConnectionStringBuilder.TryGetValue("cloudId", out var id))
            throw new ArgumentException("Cloud Id cannot be empty!");

        // Username takes priority over apiKey when both are present.
        if (dbConnectionStringBuilder.ContainsKey("username"))
        {
            if (!dbConnectionStringBuilder.TryGetValue("username", out var username))
                throw new ArgumentException("Username cannot be empty!");

            if (!dbConnectionStringBuilder.TryGetValue("password", out var password))
                throw new ArgumentException("Password cannot be empty!");

            var basicAuthenticationCredentials = new BasicAuthenticationCredentials(username as string, password as string);

            // Basic credentials go through a CloudConnectionPool built from the cloud id.
            return new ElasticClient(
                new ConnectionSettings(
                    new CloudConnectionPool(
                        id as string,
                        basicAuthenticationCredentials
                        )
                    )
                );
        }

        if (dbConnectionStringBuilder.ContainsKey("apiKey"))
        {
            if (!dbConnectionStringBuilder.TryGetValue("apiKey", out var apiKey))
                throw new ArgumentException("Api key cannot be empty!");

            var authenticationCredentials = new ApiKeyAuthenticationCredentials(apiKey as string);
            // The API key path uses the ElasticClient constructor that takes the cloud id and
            // credentials directly.
            return new ElasticClient(id as string, authenticationCredentials);
        }

        // Reached when a cloudId key exists but neither username nor apiKey does.
        throw new ArgumentException("For cloud authentication api key or username cannot be empty!");
    }
}
