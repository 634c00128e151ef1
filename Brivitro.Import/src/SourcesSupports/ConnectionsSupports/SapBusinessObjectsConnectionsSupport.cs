/*
 * Creates SAP BusinessObjects web-service clients from a url, user name and password, and wraps
 * the client or the failure in a ConnectionResult. GetConnectionString stores Host as the url.
 * TryConnectionAsync parses the string from the caller's delegate back into a
 * DbConnectionStringBuilder and passes it to SapBusinessObjectsClient.CreateClient. TryConnection
 * blocks on that same task.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.SapBusinessObjectsConnector;
using System;
using System.Data.Common;
using System.Net;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SapBusinessObjectsConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
                throw new ArgumentException("Connection parameters object cannot be null.");

            // Port, database and the other parameters are not part of this connection string.
            var builder = new DbConnectionStringBuilder()
            {
                ["url"] = parameters.Host,
                ["userName"] = parameters.Login,
                ["password"] = parameters.Password
            };
            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // TryConnectionAsync does all of its work before returning and catches every exception
            // itself, so waiting on its task here yields a ConnectionResult.
            return TryConnectionAsync(tryConnectionParameters).GetAwaiter().GetResult();
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                // The client is created synchronously, and the result is returned as an already
                // completed task.
                var connection = SapBusinessObjectsClient.CreateClient(new DbConnectionStringBuilder()
                {
                    ConnectionString = tryConnectionParameters.ConnectionStringBuilder()
                }, 300L, null);
                return Task.FromResult(new ConnectionResult(connection: connection));
            }
            catch (ClientApiException apiException)
            {
                // A 404 from the API is reported with the fixed web-service-not-found message from
                // the exceptions handler; any other status keeps the exception's own message.
                return apiException.HttpStatusCode == HttpStatusCode.NotFound
                    ? Task.FromResult(new ConnectionResult(exception: apiException,
                                      Import.Helpers.SAP.SapBusisnessObjectsExceptionsHandler.WEB_SERVICE_NOT_FOUND_MESSAGE))
                    : Task.FromResult(new ConnectionResult(exception: apiException, apiException.Message));
            }
            catch (Exception ex)
            {
                return Task.FromResult(new ConnectionResult(exception: ex, message: ex.Message));
            }
        }
    }
}
