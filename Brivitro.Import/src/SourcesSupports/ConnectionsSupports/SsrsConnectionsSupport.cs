/*
 * Tests connections to an SSRS report server web service. The connection string serves only as a
 * carrier: the host goes in Data Source, the web portal URL in Application Name, and the
 * credentials in User ID and Password. TryConnectionAsync parses these back out, builds a
 * WcfApiClient and asks for its permissions on the root folder "/". Success requires "Read
 * Properties" among those permissions and returns the client as the connection. WCF exceptions are
 * mapped to user-facing messages, and the sync test runs the async one and blocks on it.
 */
using Brivitro.Import.Helpers.SSRS;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Log.Error;
using Brivitro.MicrosoftModel.SSRSModel;
using Brivitro.SSRSConnector;
using Microsoft.Data.SqlClient;
using System;
using System.Data.Common;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports;

public class SsrsConnectionsSupport : IConnectionsSupport
{
    public void CloseConnection(object connection)
    {

    }
    /// <summary>
    /// Returned for ProtocolException and EndpointNotFoundException, that is, when the given
    /// address does not answer as the expected web service.
    /// </summary>
    private static readonly string messageAsmxNotFound = $"Incorrect address of the ReportService2010.asmx SSRS webservice file.{Environment.NewLine}By default, it is located at: http://ip_or_hostname/ReportServer. {Environment.NewLine}If the default address dooes not work, please check the address in the Report Server Configuration Manager or contact your SSRS server administrator.";
    private const string MESSAGE_LACK_OF_PERMISSIONS_HOME_FOLDER = "To perform the SSRS import, the SSRS user or group you are logging in must have at least the Browser Role on the SSRS Home folder. For more information, please refer to the <a href=https://docs.example/ssrs>documentation</a>";


    public string GetConnectionString(ConnectionStringParameters parameters)
    {
        if (parameters == null)
            throw new ArgumentException("Connection parameters object cannot be null.");
        return GetConnectionString(parameters.Host, parameters.Param1, parameters.Login, parameters.Password, parameters.AuthenticationType);
    }

    private static string GetConnectionString(string host, string webPortalUrl, string login, string password,
        AuthenticationType.AuthenticationTypeEnum authenticationType)
    {
        SqlConnectionStringBuilder connectionStringBuilder = new()
        {
            DataSource = host,
            ApplicationName = string.IsNullOrEmpty(webPortalUrl) ? SSRSHelper.ExtractWebPortalUrl(host) : webPortalUrl
        };

        // NoPassword and Impersonate throw NotSupportedException. Windows authentication and
        // unknown values leave out the credentials, which makes TryConnectionAsync build the
        // client without them.
        switch (authenticationType)
        {
            case AuthenticationType.AuthenticationTypeEnum.NoPassword:
            case AuthenticationType.AuthenticationTypeEnum.Impersonate:
                throw new NotSupportedException();
            case AuthenticationType.AuthenticationTypeEnum.WindowsAuthentication:
                return connectionStringBuilder.ToString();
            case AuthenticationType.AuthenticationTypeEnum.Password:
                connectionStringBuilder.UserID = login;
                connectionStringBuilder.Password = password;
                break;
            default:
                return connectionStringBuilder.ToString();
        }
        return connectionStringBuilder.ToString();
    }

    public ConnectionResult TryConnection(TryConnectionParameters parameters)
    {
        // Task.Run followed by Result blocks until the async test finishes; that test catches its
        // own exceptions, so a ConnectionResult normally comes back.
        return Task.Run(() => TryConnectionAsync(parameters)).Result;

    }


    public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
    {
        try
        {
            // DbConnectionStringBuilder matches keys case-insensitively, so the lowercase lookups
            // below find the Data Source, Application Name, User ID and Password keys that
            // GetConnectionString writes.
            DbConnectionStringBuilder connectionStringBuilder = new()
            {
                ConnectionString = parameters.ConnectionStringBuilder.Invoke()
            };
            if (!connectionStringBuilder.ContainsKey("data source"))
                throw new Exception("Hostname is required!");
            string webPortalUrl = connectionStringBuilder.ContainsKey("application name") ? connectionStringBuilder["application name"].ToString() : string.Empty;

            WcfApiClient client;
            // Credentials are used only when both a user id and a password are present; otherwise
            // the client is built from the address and portal URL alone.
            if (connectionStringBuilder.ContainsKey("user id") && connectionStringBuilder.ContainsKey("password"))
            {
                client = new WcfApiClient(connectionStringBuilder["data source"].ToString(), webPortalUrl, connectionStringBuilder["user id"].ToString(), connectionStringBuilder["password"].ToString());
            }
            else
            {
                client = new WcfApiClient(connectionStringBuilder["data source"].ToString(), webPortalUrl);
            }
            if (client != null)
            {
                GetPermissionsResponse permissions = await client.GetPermissions("/").ConfigureAwait(false);

                if (permissions != null)
                {
                    // Example: a permission list without "Read Properties" gives a result shown in
                    // a form with the home-folder permission message and no connection.
                    return permissions.Permissions != null && permissions.Permissions.Contains("Read Properties")
                        ? new ConnectionResult(connection: client)
                        : new ConnectionResult(message: MESSAGE_LACK_OF_PERMISSIONS_HOME_FOLDER, showMessageInAForm: true);
                }
            }
            // Reached when the permissions response is null.
            return new ConnectionResult(message: "Connection failed", showMessageInAForm: true);
        }
        catch (ProtocolException ex)
        {
            // ProtocolException, EndpointNotFoundException and MessageSecurityException all derive
            // from CommunicationException, so their catches must stay above the
            // CommunicationException catch.
            ErrorLog.WriteExecutionLog(ex.ToString());
            return new ConnectionResult(ex, messageAsmxNotFound);
        }
        catch (EndpointNotFoundException ex)
        {
            ErrorLog.WriteExecutionLog(ex.ToString());
            return new ConnectionResult(ex, messageAsmxNotFound);
        }
        catch (System.ServiceModel.Security.MessageSecurityException ex)
        {
            string msg = $"Login failed. Make sure provided username and password are correct. {Environment.NewLine}If you are using Windows Authentication, make sure that the Report Server Web Service URL field is filled with the Web Service URL (usually https://yourserver/ReportServer) and not the Web Portal URL (usually https://yourserver/Reports).";
            return new ConnectionResult(ex, msg);
        }
        catch (System.ServiceModel.CommunicationException ex)
        {
            // Any other WCF communication failure gets a general hint followed by the original
            // message.
            return new ConnectionResult(ex, $"Connection failed. Make sure provided connection values are correct, SSRS server is running and is available in your network.{Environment.NewLine}{ex.Message}");
        }
        catch (Exception ex)
        {
            return new ConnectionResult(ex, "Connection failed. " + ex.Message);
        }
    }
}
