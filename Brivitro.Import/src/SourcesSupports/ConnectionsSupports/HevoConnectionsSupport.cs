/*
 * Checks credentials for the Hevo API and stores them in a connection string that is a JSON object
 * of string values, not a key=value list. GetConnectionString, SerializeConnectionString and
 * DeserializeConnectionString share the same key names, so the writer and the reader must stay in
 * step. TryConnection blocks on TryConnectionAsync. TryConnectionAsync builds a HevoApiCaller and
 * turns each failure of its TestConnection call into a ConnectionResult with a message for the
 * user.
 */
using Brivitro.Hevo;
using Brivitro.Hevo.ApiManager;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;

using Newtonsoft.Json;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class HevoConnectionsSupport : IConnectionsSupport
{
    /// <summary>
    /// Disposes the object when it is disposable; null or any other object is ignored.
    /// </summary>
    public void CloseConnection(object connection) => (connection as System.IDisposable)?.Dispose();

    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        // No pipeline is passed, so the JSON holds only the apiKey, apiSecret and urlBase keys.
        return SerializeConnectionString(parameters.Login, parameters.Password, parameters.Host);
    }

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        // Runs the async check on the thread pool and blocks until it ends, so the awaited
        // continuations do not need the caller's synchronization context.
        return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        HevoApiCaller connection = null;

        var connectionString = tryConnectionParameters.ConnectionStringBuilder();

        string apiKey;
        string apiSecret;
        string urlBase;

        // A blank built string falls back to the raw User, Password and Host fields. Otherwise the
        // JSON values are used and the pipeline element is dropped. Malformed JSON throws here,
        // outside the try blocks, so the exception reaches the caller instead of a
        // ConnectionResult.
        if (string.IsNullOrWhiteSpace(connectionString))
        {
            apiKey = tryConnectionParameters.User;
            apiSecret = tryConnectionParameters.Password;
            urlBase = tryConnectionParameters.Host;
        }
        else
        {
            (apiKey, apiSecret, urlBase, _) = DeserializeConnectionString(connectionString);
        }

        try
        {
            var timeout = CommandsWithTimeout.Timeout;

            connection = new HevoApiCaller(apiKey, apiSecret, urlBase, timeout);
        }
        catch (System.ArgumentOutOfRangeException argumentOutOfRangeException)
        {
            return new ConnectionResult(argumentOutOfRangeException, "Invalid timeout", connection);
        }
        catch (System.Exception exception)
        {
            return new ConnectionResult(exception, exception.Message, connection);
        }

        try
        {
            await connection.TestConnection();
            return new ConnectionResult(null, null, connection);
        }
        catch (UnauthorizedException unauthorizedException)
        {
            return new ConnectionResult(unauthorizedException, "Invalid API key or secret.", connection);
        }
        catch (NotFoundException notFoundException)
        {
            return new ConnectionResult(notFoundException, "Invalid pipeline.", connection);
        }
        catch (DeserializationException deserializationException)
        {
            return new ConnectionResult(deserializationException, "Invalid response from server. Make sure Host is correct.", connection);
        }
        catch (System.Exception exception)
        {
            return new ConnectionResult(exception, exception.Message, connection);
        }
    }

    public static string SerializeConnectionString(string apiKey, string apiSecret, string urlBase, string pipeline = null)
    {
        // nameof yields the literal keys apiKey, apiSecret, urlBase and pipeline, which
        // DeserializeConnectionString reads back as string literals, so renaming a parameter
        // breaks the round trip. For example, (k, s, h) gives
        // {"apiKey":"k","apiSecret":"s","urlBase":"h"}.
        var connectionObject = new System.Collections.Generic.Dictionary<string, string>
        {
            { nameof(apiKey), apiKey },
            { nameof(apiSecret), apiSecret },
            { nameof(urlBase), urlBase },
        };

        // Only null is left out; an empty pipeline string is still written.
        if (pipeline != null)
            connectionObject.Add(nameof(pipeline), pipeline);

        return JsonConvert.SerializeObject(connectionObject);
    }

    public static (string ApiKey, string ApiSecret, string UrlBase, string Pipeline) DeserializeConnectionString(string connectionString)
    {
        // Blank input and missing keys yield null elements instead of throwing.
        if (string.IsNullOrWhiteSpace(connectionString))
            return (null, null, null, null);

        var connectionObject = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(connectionString);

        // A JSON null literal deserializes to null and is replaced with an empty dictionary, so
        // all four elements come back null.
        connectionObject ??= [];

        return (connectionObject.GetValueOrDefault("apiKey"),
                connectionObject.GetValueOrDefault("apiSecret"),
                connectionObject.GetValueOrDefault("urlBase"),
                connectionObject.GetValueOrDefault("pipeline"));
    }
}
