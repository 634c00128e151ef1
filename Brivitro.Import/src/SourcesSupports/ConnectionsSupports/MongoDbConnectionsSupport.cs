/*
 * Builds, tests and picks apart MongoDB connection strings. GetConnectionString returns a
 * user-supplied string unchanged, or assembles one with MongoUrlBuilder from the login, host list,
 * authentication database, replica set and TLS flag. Both TryConnection methods create a client
 * through CommandsWithTimeout.MongoDb, open a session and list the database names. On success they
 * return the client as the connection, and on failure a message from MongoDbExceptionsHandler. The
 * static helpers parse an existing string to read or replace one part, such as the host, port,
 * login, password or scheme.
 */
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Helpers.MongoDb;
using System.Threading.Tasks;
using Brivitro.Import.Tools.SqlCommands;
using MongoDB.Driver.Core.Configuration;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class MongoDbConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Left empty, so closing a MongoDB connection through this interface has no effect.
        /// </summary>
        public void CloseConnection(object connection)
        {
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // A non-empty UserConnectionString wins and is returned unchanged; every other field
            // is then ignored.
            if (!string.IsNullOrEmpty(parameters.UserConnectionString))
            {
                return parameters.UserConnectionString;
            }
            return GetConnectionString(parameters.Login, parameters.Password, parameters.IsSrv, parameters.AuthenticationDatabase, parameters.ReplicaSet, parameters.MultiHost, parameters.SSLType);
        }

        /// <summary>
        /// The caller passes the authentication database as database, and it becomes the URL's
        /// database name; identifierName becomes the replica set name. multiHost is split on commas
        /// with one server address per piece, so "h1,h2" gives two servers; it must not be null.
        /// </summary>
        private string GetConnectionString(string login, string password,
            bool isSrv, string database, string identifierName, string multiHost, string SSLType)
        {
            MongoUrlBuilder url = new MongoUrlBuilder();

            // Both branches build the same server list; only the scheme differs, mongodb+srv
            // against mongodb.
            if (isSrv)
            {
                url.Scheme = ConnectionStringScheme.MongoDBPlusSrv;
                List<MongoServerAddress> addressList = multiHost.Split(',').Select(x => new MongoServerAddress(x)).ToList();
                url.Servers = addressList;
            }
            else
            {
                url.Scheme = ConnectionStringScheme.MongoDB;
                List<MongoServerAddress> addressList = multiHost.Split(',').Select(x => new MongoServerAddress(x)).ToList();
                url.Servers = addressList;
            }

            // A password is written only when a login is present, so a password given without a
            // login is dropped.
            if (!string.IsNullOrEmpty(login))
            {
                url.Username = login;
                if (!string.IsNullOrEmpty(password))
                {
                    url.Password = password;
                }
            }

            if (!string.IsNullOrEmpty(database))
            {
                url.DatabaseName = database;
            }

            if (!string.IsNullOrEmpty(identifierName))
            {
                url.ReplicaSetName = identifierName;
            }

            // Convert.ToBoolean accepts "true" or "false" in any letter case and turns null into
            // false; any other text throws FormatException, which reaches the caller.
            url.UseTls = Convert.ToBoolean(SSLType);

            return url.ToString();
        }


        /// <summary>
        /// Builds the client from the delegate, then starts a session and lists the database names
        /// so the server is contacted; on success the live client is returned as the connection.
        /// </summary>
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            MongoClient client = null;
            try
            {
                client = CommandsWithTimeout.MongoDb(tryConnectionParameters.ConnectionStringBuilder());
                using (client.StartSession())
                {
                    client.ListDatabaseNames();
                }
            }
            catch (Exception ex)
            {
                // client is still null here if creating it failed, and it is passed on to the
                // message helper as it is.
                return new ConnectionResult(ex, MongoDbExceptionsHandler.GetExceptionMessage(ex, client));
            }

            return new ConnectionResult(null, null, client);
        }

        /// <summary>
        /// Same check as TryConnection, but both calls are awaited with the caller's cancellation
        /// token; a cancellation is caught like any other exception and returned as a failed
        /// result.
        /// </summary>
        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            MongoClient client = null;
            try
            {
                client = CommandsWithTimeout.MongoDb(tryConnectionParameters.ConnectionStringBuilder());
                using (await client.StartSessionAsync(cancellationToken: tryConnectionParameters.CancellationToken))
                {
                    await client.ListDatabaseNamesAsync(tryConnectionParameters.CancellationToken);
                }
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, MongoDbExceptionsHandler.GetExceptionMessage(ex, client));
            }

            return new ConnectionResult(null, null, client);
        }

        /// <summary>
        /// Parses the string and, when it carries a password, replaces that password with a fixed
        /// placeholder text; a string without a password is only re-serialised.
        /// </summary>
        public static string GetConnectionStringWihoutPassword(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            if (url.Password != null)
            {
                url.Password = "-password-removed-";
            }
            return url.ToString();
        }

        /// <summary>
        /// Sets the password only when the string has a username, which matches
        /// GetConnectionString, where a password is never written without a login.
        /// </summary>
        public static string GetConnectionStringWithPassword(string connectionString, string password)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            if (!string.IsNullOrEmpty(url.Username))
            {
                url.Password = password;
            }
            return url.ToString();
        }

        /// <summary>
        /// With more than one server, the host comes from the first entry of Servers; the
        /// single-valued Server property is read only when there is at most one server.
        /// </summary>
        public static string GetHostFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            if (url.Servers.Count() > 1)
                return url.Servers.FirstOrDefault().Host.ToString();
            else
                return url.Server.Host.ToString();
        }

        /// <summary>
        /// Rebuilds the comma-separated list that GetConnectionString splits: each server prints as
        /// host:port, so two servers give "h1:p1,h2:p2".
        /// </summary>
        public static string GetMultiHostFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            List<string> addresses = url.Servers.Select(x => x.ToString()).ToList();
            return String.Join(",", addresses);
        }


        /// <summary>
        /// Uses the same first-server rule as GetHostFromConnectionString, but returns that
        /// server's port.
        /// </summary>
        public static int? GetPortFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            if (url.Servers.Count() > 1)
                return url.Servers.FirstOrDefault().Port;
            else
                return url.Server.Port;
        }

        public static string GetLoginFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            return url.Username;
        }

        public static string GetPasswordFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            return url.Password;
        }

        /// <summary>
        /// True only for the mongodb+srv scheme, the counterpart of the isSrv flag in
        /// GetConnectionString.
        /// </summary>
        public static bool GetSrvFromConnectionString(string connectionString)
        {
            MongoUrlBuilder url = new MongoUrlBuilder(connectionString);
            return (url.Scheme == ConnectionStringScheme.MongoDBPlusSrv);
        }
    }
}
