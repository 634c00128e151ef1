/*
 * Verifies a Qlik Sense Cloud tenant. The host and the API key are packed into a connection string
 * under the host and password keys, and TryConnectionAsync unpacks them.
 * QcsLocationAdapter.TryCreate first checks the host format, and only a valid adapter leads to a
 * QlikSenseCloudClient with API key authentication, whose GetStatus result decides success. The
 * live client is returned in the result and later disposed by CloseConnection.
 */
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Models;
using Brivitro.Import.Enums;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Log.Error;
using Brivitro.QlikSenseConnector;
using Brivitro.QlikSenseConnector.AuthenticationStrategies;
using Brivitro.QlikSenseConnector.LocationAdapters;
using System;
using System.Data.Common;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class QlikSenseConnectionsSupport : IConnectionsSupport
{
    #region Close connection

    public void CloseConnection(object connection)
    {
        (connection as QlikSenseCloudClient)?.Dispose();
    }

    #endregion

    #region String connections

    /// <summary>
    ///     Builds connection string to the import database. Used to create a connection object.
    /// </summary>
    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null) throw new ArgumentException("Connection parameters object cannot be null.");
        // The API key travels under the password key, and TryConnectionAsync reads it back as
        // apiKey.
        DbConnectionStringBuilder builder = new()
        {
            { "host", parameters.Host }, { "password", parameters.Password }
        };
        return builder?.ConnectionString;
    }

    #endregion

    #region Try Connection

    public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        // GetAwaiter().GetResult() rethrows the original exception rather than an
        // AggregateException, although TryConnectionAsync already turns its exceptions into
        // results.
        return
            TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder)
                .GetAwaiter()
                .GetResult();
    }

    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        return
            await
                TryConnectionAsync(tryConnectionParameters.ConnectionStringBuilder);
    }

    public async Task<ConnectionResult> TryConnectionAsync(Func<string> connectionStringBuilder)
    {
        try
        {
            DbConnectionStringBuilder connectionStringBuilder1 = new()
            {
                ConnectionString = connectionStringBuilder()
            };
            // Indexing a key that is missing throws, so a string without host or password ends in
            // the catch with that exception's message; a null value given for Password leaves the
            // key out in the same way.
            string host = connectionStringBuilder1["host"].ToString();
            string apiKey = connectionStringBuilder1["password"].ToString();

            if (QcsLocationAdapter.TryCreate(host, apiKey, out var adapter))
            {
                QlikSenseCloudClient client = new(new ApiKeyAuthenticationStrategy(apiKey), adapter);

                // A false status gives a result with a new, message-less Exception and a fixed
                // text, so the result still carries a non-null exception even though nothing was
                // thrown.
                if (client.GetStatus())
                {
                    return new ConnectionResult(null, null, client);
                }

                return new ConnectionResult(new Exception(), "Wrong Host or Api Key");
            }
            else
            {
                // A host rejected by TryCreate is reported without any client being created or
                // contacted.
                return new ConnectionResult(new Exception(), "Incorrect Host format");
            }
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, ex.Message);
        }
    }
    #endregion

}
