/*
 * Connects to an on-premises Qlik Sense site. ConnectToQlikSense maps the generic Param fields of
 * TryConnectionParameters onto a connection type, site, SSL flag, certificate path, session key
 * and engine endpoint. It then picks an authentication strategy for the Direct, NTLM or
 * ExistingSession type, builds a LocationAdapter from the REST and engine base URLs, and checks a
 * QlikSenseClient with GetStatus. TryConnectToQlikSense repeats the attempt while it throws, for
 * up to the shared command timeout, and then makes one last attempt whose exception is turned into
 * a result. CloseConnection disposes the client returned on success.
 */
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Log.Error;
using Brivitro.QlikSenseConnector;
using Brivitro.QlikSenseConnector.AuthenticationStrategies;
using Brivitro.QlikSenseConnector.LocationAdapters;
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class QlikSenseOnPremConnectionsSupport : IConnectionsSupport
{
    #region Close connection

    public void CloseConnection(object connection)
    {
        (connection as QlikSenseClient)?.Dispose();
    }

    #endregion

    #region String connections

    /// <summary>
    ///     Builds connection string to the import database. Used to create a connection object.
    /// </summary>
    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null) throw new ArgumentException("Connection parameters object cannot be null.");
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
        return TryConnectToQlikSense(tryConnectionParameters);
    }

    public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        return Task.FromResult(TryConnection(tryConnectionParameters));
    }
    
    public ConnectionResult TryConnectToQlikSense(TryConnectionParameters tryConnectionParameters)
    {
        // The retry window is CommandsWithTimeout.Timeout seconds. Only thrown exceptions are
        // retried; a returned failure result (unsupported type, adapter error or false status)
        // ends the loop at once.
        TimeSpan timeout = TimeSpan.FromSeconds(CommandsWithTimeout.Timeout);
        Stopwatch stopwatch = Stopwatch.StartNew();
            
        while (stopwatch.Elapsed < timeout)
        {
            try
            {
                return ConnectToQlikSense(tryConnectionParameters);
            }
            catch
            {
                // The loop waits one second between attempts, so with a 30-second timeout it makes
                // at most about 30 tries before the final attempt below.
                Thread.Sleep(1000);
            }
        }

        // The final attempt runs outside the loop so that its exception can be reported; if it
        // succeeds, its result is returned as usual.
        try
        {
            return ConnectToQlikSense(tryConnectionParameters);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, $"Connection to Qlik Sense has not been established:\n{ex.Message}");
        }
    }

    public ConnectionResult ConnectToQlikSense(TryConnectionParameters tryConnectionParameters)
    {
        QlikSenseOnPremConnectionTypeEnum.ConnectionType connectionType = QlikSenseOnPremConnectionTypeEnum.StringToType(
            tryConnectionParameters.Param1);
        string site = tryConnectionParameters.Param2;
        // Any value other than "0", including null, sets isTrustedSsl to true.
        bool isTrustedSsl = tryConnectionParameters.Param5 != "0";

        // A trailing slash is removed before the port is appended; for example, a host ending in
        // "/" with port 4243 becomes the host without the slash followed by ":4243".
        string restBaseUrl = $"{tryConnectionParameters.Host.TrimEnd('/')}:{tryConnectionParameters.Port}";

        string? webSocketHost = tryConnectionParameters.Param6;
        // If Param7 is missing or not numeric, the engine port falls back to 4242.
        int webSocketPort = int.TryParse(tryConnectionParameters.Param7, out var parsedPort) ? parsedPort : 4242;
        // When Param6 is null, the engine base URL is the same as the REST base URL, so it uses
        // the REST port rather than webSocketPort.
        string engineBaseUrl = webSocketHost is not null
            ? $"{webSocketHost.TrimEnd('/')}:{webSocketPort}"
            : restBaseUrl;

        IQlikSenseAuthenticationStrategy authenticationStrategy;
        switch (connectionType)
        {
            case QlikSenseOnPremConnectionTypeEnum.ConnectionType.Direct:
                string certificateFilePath = tryConnectionParameters.Param3;
                // Param3 supplies the certificate file path, which is passed along with the
                // password; this is the only strategy that also receives webSocketPort.
                authenticationStrategy = new DirectConnectionAuthenticationStrategy(
                    site,
                    tryConnectionParameters.User,
                    certificateFilePath,
                    tryConnectionParameters.Password,
                    isTrustedSsl,
                    webSocketPort
                );
                break;
            case QlikSenseOnPremConnectionTypeEnum.ConnectionType.NTLM:
                authenticationStrategy = new NTLMAuthenticationStrategy(
                    site,
                    tryConnectionParameters.User,
                    tryConnectionParameters.Password,
                    isTrustedSsl
                );
                break;
            case QlikSenseOnPremConnectionTypeEnum.ConnectionType.ExistingSession:
                string key = tryConnectionParameters.Param4;
                // ExistingSession passes Password as the first argument and Param4 as the key, and
                // does not use User.
                authenticationStrategy = new SessionIdAuthenticationStrategy(
                    tryConnectionParameters.Password,
                    key,
                    isTrustedSsl
                );
                break;
            default:
                // Returning here instead of throwing means the retry loop stops at once for an
                // unknown type.
                return new ConnectionResult(new Exception(), "Unsupported authentication type");
        }

        LocationAdapter adapter;
        try
        {
            adapter = LocationAdapter.Create(
                restBaseUrl,
                engineBaseUrl,
                authenticationStrategy
            );
        }
        catch (Exception ex)
        {
            // Errors from adapter creation are also returned rather than thrown, so they are not
            // retried.
            return new ConnectionResult(ex, $"There was a problem creating a connection object:\n{ex.Message}");
        }

        // The client gets the same timeout value that bounds the retry window.
        QlikSenseClient qlikSenseClient = new(
            adapter,
            CommandsWithTimeout.Timeout
        );

        if (qlikSenseClient.GetStatus())
        {
            return new ConnectionResult(null, null, qlikSenseClient);
        }

        return new ConnectionResult(new Exception(),
            "Connection to Qlik Sense has not been established.\nCheck if Engine and Repository Service APIs are working correctly");
    }
    #endregion

}
