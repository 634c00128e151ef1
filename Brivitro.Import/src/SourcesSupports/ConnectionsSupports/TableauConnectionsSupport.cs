/*
 * Opens, probes and closes Tableau connections, and builds their connection strings. Connection
 * parameters become a TableauConnectionString, with a personal access token flag taken from the
 * authentication type. TryConnection and TryConnectionAsync open a connection through
 * RequestHelper and send a small GraphQL query for the total table count. On success they return
 * the open connection; on failure they return the exception and its message. CloseConnection signs
 * the session out at the REST endpoint using the connection's token.
 */
using Brivitro.Import.Models;
using Brivitro.TableauConnector;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Net;
using System.Net.Http;
using Brivitro.Helpers.Extensions;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class TableauConnectionsSupport : IConnectionsSupport
    {
        public void CloseConnection(object connection)
        {
            var tableauConnection = Tools.SqlCommands.CommandsWithTimeout.Tableau(connection);
            try
            {
                // When the helper gives back null, no sign-out request is sent.
                if (tableauConnection == null) return;
                string uri = tableauConnection.Url + "/auth/signout";
                var request = new HttpRequestMessage
                {
                    RequestUri = new Uri(uri),
                    Method = HttpMethod.Post
                };
                // The session token goes in the X-Tableau-Auth header, which identifies the
                // session being signed out; the request is sent synchronously.
                request.Headers.Add("X-Tableau-Auth", tableauConnection.Token);
                HttpClient client = new HttpClient();
                client.Send(request);
            }
            catch (HttpRequestException e)
            {
                // Only HttpRequestException is rewrapped, and only its message survives in the new
                // exception; other errors, such as an invalid Uri, propagate unchanged.
                throw new Exception("Error occurred in closing connection: " + Environment.NewLine + e.Message);
            }
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // IdentifierName is passed as the token argument, and isToken is true only for
            // PersonalAccessToken authentication; every other type gives false.
            return GetConnectionString(parameters.Host, parameters.Database, parameters.Login, parameters.Password,parameters.IdentifierName,
                parameters.AuthenticationType == AuthenticationType.AuthenticationTypeEnum.PersonalAccessToken);
        }

        private string GetConnectionString(string host, string database, string login, string password, string token, bool isToken)
        {
            var connectionString = new TableauConnectionString(host, database, login, password, token, isToken);
            return connectionString.ToString();
        }

        public ConnectionResult TryConnection(TryConnectionParameters parameters)
        {
            TableauConnection tableauConnection;
            try
            {
                tableauConnection = RequestHelper.OpenConnection(parameters.ConnectionStringBuilder(), true, Tools.SqlCommands.CommandsWithTimeout.Timeout);
                // The probe asks only for tablesConnection totalCount; a failure while opening or
                // while querying lands in the same catch below.
                RequestHelper.SendGraphQLRequest(tableauConnection, @"
                query test_query
                {
                    tablesConnection
                    {
                        totalCount
                    }
                }
                ");


            }
            catch (Exception e)
            {
                var innerExceptionUnauthorized = e?.InnerException as GraphQL.Client.Http.GraphQLHttpRequestException;
                // A 401 from the GraphQL call is thrown rather than returned, so for that case the
                // caller gets an exception instead of a failed ConnectionResult.
                if (innerExceptionUnauthorized?.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new Exception("Your access token is currently used by someone else, use other token or try again later."
                                        + Environment.NewLine +
                                        e.InnerException.Message);
                }
                // When there is an inner exception, the message gathers the inner messages through
                // GetInnerExceptionsMessages; otherwise the outer message is used.
                string exceptionMessage = e.InnerException == null ? e.Message : e.GetInnerExceptionsMessages();
                return new ConnectionResult(e, exceptionMessage);
            }

            return new ConnectionResult(null, null, tableauConnection);
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
        {
            TableauConnection tableauConnection;
            try
            {
                tableauConnection = await RequestHelper.OpenConnectionAsync(parameters.ConnectionStringBuilder(), true, Tools.SqlCommands.CommandsWithTimeout.Timeout);
                await RequestHelper.SendGraphQLRequestAsync(tableauConnection, @"query test_query
                {
                    tablesConnection
                    {
                        totalCount
                    }
                }", parameters.CancellationToken);
            }
            catch (Exception e)
            {
                // This path has no Unauthorized branch, so a 401 here ends up in the returned
                // result instead of being thrown; the cancellation token reaches only the GraphQL
                // request.
                string exceptionMessage = e.InnerException == null ? e.Message : e.GetInnerExceptionsMessages();
                return new ConnectionResult(e, exceptionMessage);
            }
            return new ConnectionResult(null, null, tableauConnection);
        }
    }
}
