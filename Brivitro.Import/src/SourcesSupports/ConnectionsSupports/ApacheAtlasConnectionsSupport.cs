/*
 * Connects to an Apache Atlas server through AtlasClient. GetConnectionString writes host, port,
 * login, password and SSL type into a key=value string, and TryConnection reads those same five
 * keys back, so the key names in both places must match. TLS is used only when the stored SSL type
 * maps to SSLTypeEnum.SSLType.TLS. The awaitable form runs the blocking one and wraps its result
 * in a completed task. CloseConnection disposes the object when it is an AtlasClient.
 */
using System;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.ApacheAtlasCatalog;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class ApacheAtlasConnectionsSupport : IConnectionsSupport
    {
        public virtual void CloseConnection(object connection)
        {
            (connection as AtlasClient)?.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters is null)
            {
                throw new ArgumentException($"Connection parameters object cannot be null.");
            }

            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder()
            {
                { "host", parameters.Host },
                { "port", parameters.Port },
                { "login", parameters.Login },
                { "password", parameters.Password },
                { "sslType", parameters.SSLType }
            };

            return connectionStringBuilder?.ConnectionString;
        }

        public virtual ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // The string is parsed outside the try, so a malformed connection string throws to the
            // caller instead of producing a failed ConnectionResult.
            DbConnectionStringBuilder connectionStringBuilder = new DbConnectionStringBuilder() { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
            try
            {
                bool useSSL = (SSLTypeEnum.StringToType(connectionStringBuilder["sslType"].ToString()) == SSLTypeEnum.SSLType.TLS);
                // The builder indexer throws if any of the five keys is absent, and the catch
                // reports that like any other failure.
                AtlasClient client = new AtlasClient(connectionStringBuilder["host"].ToString(), connectionStringBuilder["port"].ToString(), connectionStringBuilder["login"].ToString(), connectionStringBuilder["password"].ToString(), useSSL);
                // A false return is not treated as an exception. The result below carries a fixed
                // message asking the user to check the server and credentials, a true flag, and no
                // client.
                if (Task.Run(() => client.TryConnection()).GetAwaiter().GetResult())
                {
                    return new ConnectionResult(null, null, client);
                }

                return new ConnectionResult(null, $@"Couldn't connect to the server with the provided credentials{Environment.NewLine}{Environment.NewLine}Please check if the server is up and the credentials are correct.", true);
            }
            catch (Exception e)
            {
                // The message is built with GetInnerExceptionsMessages rather than taken from the
                // top-level exception alone.
                return new ConnectionResult(e, e.GetInnerExceptionsMessages());
            }
        }

        /// <summary>
        /// Nothing runs asynchronously here; the caller is blocked until TryConnection finishes.
        /// </summary>
        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }
    }
}
