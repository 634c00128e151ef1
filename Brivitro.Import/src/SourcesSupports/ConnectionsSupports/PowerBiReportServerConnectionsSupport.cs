/*
 * Tests a connection to a Power BI Report Server. GetConnectionString packs the host, the web
 * portal URL and optional credentials into a SqlConnectionStringBuilder string, and
 * TryConnectionAsync unpacks that string to build a WcfApiClient. TryConnectionAsync first sends
 * an HTTP request to the web portal and maps failing status codes to fixed messages. Only a
 * successful response leads to the permissions check on the root folder. Thrown WCF and HTTP
 * exceptions are caught and turned into a ConnectionResult. The client object is returned only
 * when the Read Properties permission is present, and CloseConnection does nothing with it.
 */
using Brivitro.Import.Helpers.SSRS;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Log.Error;
using Brivitro.Shared.Enums;
using Brivitro.SSRSConnector;
using Microsoft.Data.SqlClient;
using System;
using System.Data.Common;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using Brivitro.Import.Helpers.PowerBi;
using Brivitro.Import.Models;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;
public class PowerBiReportServerConnectionsSupport : IConnectionsSupport
{
    #region Close connection

    public void CloseConnection(object connection)
    {
    }

    #endregion

    #region String connections
    /// <summary>
    /// Builds connection string to the import database. Used to create a connection object.
    /// </summary>
    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null)
        {
            throw new ArgumentException("Connection parameters object cannot be null.");
        }

        // Param1 holds an explicitly entered web portal URL; when it is empty,
        // SSRSHelper.ExtractWebPortalUrl derives the URL from the host instead.
        string webPortalUrl = parameters.Param1;

        // ApplicationName carries the web portal URL, so that TryConnectionAsync can read it back
        // under the key "application name".
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder()
        {
            DataSource = parameters.Host,
            ApplicationName = String.IsNullOrEmpty(webPortalUrl) ? SSRSHelper.ExtractWebPortalUrl(parameters.Host) : webPortalUrl
        };

        // Only the SQL branch adds credentials; Windows and any unlisted type produce a string
        // with just the data source and application name, which leads TryConnectionAsync to use
        // the constructor without credentials.
        switch (parameters.AuthenticationType)
        {
            case AuthenticationType.AuthenticationTypeEnum.AzureADIntegrated:
                throw new NotImplementedException();
            case AuthenticationType.AuthenticationTypeEnum.AzureADPassword:
                throw new NotImplementedException();
            case AuthenticationType.AuthenticationTypeEnum.Windows:
                return builder.ToString();
            case AuthenticationType.AuthenticationTypeEnum.SQL:
                // These are written as the "user id" and "password" keys, and TryConnectionAsync
                // needs both of them present to choose the credentialed WcfApiClient constructor.
                builder.UserID = parameters.Login;
                builder.Password = parameters.Password;
                break;
            default:
                return builder.ToString();
        }

        return builder.ToString();
    }

    #endregion

    #region Try Connection
    public Models.ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
    {
        // The async check runs on the thread pool and this thread blocks for its result, so the
        // awaits inside do not need the caller's synchronization context, which is held by the
        // blocked thread.
        return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).Result;
    }

    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
    {
        try
        {
            // DbConnectionStringBuilder compares keys case-insensitively, so the lower-case names
            // below match the Data Source, Application Name, User ID and Password keys written by
            // SqlConnectionStringBuilder.
            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder()
            {
                ConnectionString = tryConnectionParameters.ConnectionStringBuilder.Invoke()
            };

            if (!connectionStringBuilder.ContainsKey("data source"))
            {
                throw new Exception("Hostname is required!");
            }

            // A missing application name leaves webPortalUrl empty, so TryWebPortalUrlConnection
            // returns null and the result reports the web portal as not found.
            string webPortalUrl = connectionStringBuilder.ContainsKey("application name") ?
                 connectionStringBuilder["application name"].ToString()
                    : string.Empty;

            WcfApiClient? wcfApiClient;

            // A string that has only one of user id and password falls through to the constructor
            // without credentials.
            if (connectionStringBuilder.ContainsKey("user id") && connectionStringBuilder.ContainsKey("password"))
            {
                wcfApiClient = new WcfApiClient(connectionStringBuilder["data source"].ToString(),
                    webPortalUrl, connectionStringBuilder["user id"].ToString(),
                    connectionStringBuilder["password"].ToString()
                );
            }
            else
            {
                wcfApiClient = new WcfApiClient(connectionStringBuilder["data source"].ToString(), webPortalUrl);
            }

            if (wcfApiClient != null)
            {
                // The HTTP response is checked before GetPermissionsResultAsync is called, so a
                // missing or rejecting portal is reported from its status code alone.
                HttpResponseMessage? webPortalUrlResponse = TryWebPortalUrlConnection(wcfApiClient, webPortalUrl);

                ConnectionResult connectionResult;

                // Checks run in order: 401, 404 and 503 get their own messages, and any other
                // non-success code falls through to a message that includes the code; for example,
                // a 500 reaches GetMessageWithStatusCode.
                if (webPortalUrlResponse == null)
                {
                    connectionResult = new ConnectionResult(null, PowerBiRSExceptionsHandler.MESSAGE_WEB_PORTAL_NOT_FOUND, true);
                }
                else if (webPortalUrlResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    connectionResult = new ConnectionResult(null, PowerBiRSExceptionsHandler.MESSAGE_UNAUTHORIZED, true);
                }
                else if (webPortalUrlResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    connectionResult = new ConnectionResult(null, PowerBiRSExceptionsHandler.MESSAGE_WEB_PORTAL_NOT_FOUND, true);
                }
                else if (webPortalUrlResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    connectionResult = new ConnectionResult(null, PowerBiRSExceptionsHandler.MESSAGE_SERVICE_UNAVAILABLE, true);
                }
                else if (!webPortalUrlResponse.IsSuccessStatusCode)
                {
                    connectionResult = new ConnectionResult(null, PowerBiRSExceptionsHandler.GetMessageWithStatusCode(webPortalUrlResponse.StatusCode), true);
                }
                else
                {
                    connectionResult = await GetPermissionsResultAsync(wcfApiClient);
                }

                return connectionResult;
            }

            return new ConnectionResult(null, "Connection failed", true);
        }
        catch (ProtocolException ex)
        {
            // This catch and the one for EndpointNotFoundException come before the
            // CommunicationException catch because both types derive from it, and the compiler
            // rejects a specific catch placed after its base type.
            ErrorLog.WriteExecutionLog(ex.ToString());
            return new ConnectionResult(ex, PowerBiRSExceptionsHandler.MESSAGE_ASMX_NOT_FOUND);
        }
        catch (EndpointNotFoundException ex)
        {
            ErrorLog.WriteExecutionLog(ex.ToString());
            return new ConnectionResult(ex, PowerBiRSExceptionsHandler.MESSAGE_ASMX_NOT_FOUND);
        }
        catch (MessageSecurityException ex)
        {
            // MessageSecurityException also derives from CommunicationException, so it is caught
            // first to give guidance on credentials; unlike the two catches above, it writes
            // nothing to the log.
            string? message = "Login failed. Make sure provided username and password are correct. " +
                Environment.NewLine +
                "If you are using Windows Authentication, " +
                "make sure that the Report Server Web Service URL field is filled with the Web Service URL " +
                @"(usually https://yourserver/ReportServer) and not the Web Portal URL (usually https://yourserver/Reports).";

            return new ConnectionResult(ex, message);
        }
        catch (CommunicationException ex)
        {
            // Any other WCF communication failure appends the exception's own message to a generic
            // hint.
            string message = "Connection failed. Make sure provided connection values are correct, " +
                "Power BI RS server is running and is available in your network." +
                Environment.NewLine + ex.Message;

            return new ConnectionResult(ex, message);
        }
        catch (AggregateException ex) when (PowerBiRSExceptionsHandler.ContainsRequestException(ex))
        {
            // This catch matches only when ContainsRequestException finds a request exception
            // inside the aggregate, such as one wrapped by the blocking .Result in
            // TryWebPortalUrlConnection; other aggregates go on to the general catch.
            return new ConnectionResult(ex, PowerBiRSExceptionsHandler.MESSAGE_WEB_PORTAL_NOT_FOUND);
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, "Connection failed. " + ex.Message);
        }
    }

    /// <summary>
    /// Sends a blocking GET to the portal's api/v2.0/System path and returns the raw response for
    /// status mapping; it returns null when the client is null or the URL is empty. Failures thrown
    /// by .Result reach the caller wrapped in an AggregateException.
    /// </summary>
    private static HttpResponseMessage? TryWebPortalUrlConnection(WcfApiClient wcfApiClient, string webPortalUrl)
    {
        if (wcfApiClient == null || string.IsNullOrEmpty(webPortalUrl))
        {
            return null;
        }

        var httpClient = wcfApiClient.CreateClientHttp();
        Uri uri;
        Uri.TryCreate($"{webPortalUrl}/api/v2.0/System", UriKind.Absolute, out uri);
        return httpClient.GetAsync(uri)?.Result;
    }

    /// <summary>
    /// Asks for the permissions on the root folder "/" and succeeds only if the list contains "Read
    /// Properties". A null response or a null list compares unequal to true and counts as a lack of
    /// permissions.
    /// </summary>
    private static async Task<ConnectionResult> GetPermissionsResultAsync(WcfApiClient wcfApiClient)
    {
        var permissionsResponse = await wcfApiClient.GetPermissions("/").ConfigureAwait(false);
        bool isSucceeded = permissionsResponse?.Permissions?.Contains("Read Properties") == true;

        return isSucceeded
            ? new ConnectionResult(null, null, wcfApiClient)
            : new ConnectionResult(null, PowerBiRSExceptionsHandler.MESSAGE_LACK_OF_PERMISSIONS_HOME_FOLDER, true);
    }
    #endregion
}
