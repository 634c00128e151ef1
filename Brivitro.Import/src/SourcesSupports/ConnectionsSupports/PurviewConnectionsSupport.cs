/*
 * Checks access to Microsoft Purview. GetConnectionString stores the host under a single host key,
 * and TryConnection reads it back into a PurviewConnectionObject and forces one Azure Resource
 * Manager subscription listing. TryConnectionAsync only wraps the synchronous check in a completed
 * task. Any exception becomes a ConnectionResult that carries its message, and CloseConnection
 * does nothing with the returned object.
 */
using System;
using System.Data.Common;
using System.Linq;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Models;
using Brivitro.Import.Enums;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Log.Error;
using Brivitro.QlikSenseConnector;
using Brivitro.QlikSenseConnector.AuthenticationStrategies;
using Brivitro.QlikSenseConnector.LocationAdapters;
using System.Threading.Tasks;


namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class PurviewConnectionsSupport : IConnectionsSupport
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
        public string GetConnectionString(Models.ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            // The builder quotes the host value where needed, and TryConnection parses it back
            // under the same "host" key.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder()
            {
                { "host", parameters.Host }
            };
            return builder?.ConnectionString;
        }
        #endregion

        #region Try Connection
        public Brivitro.Import.Models.ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Passing null as the connection makes the overload below create a fresh
            // PurviewConnectionObject.
            return TryConnection(tryConnectionParameters.ConnectionStringBuilder, null);
        }

        public Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            return Task.FromResult(TryConnection(tryConnectionParameters));
        }

        public ConnectionResult TryConnection(Func<string> connectionStringBuilder, object connection)
        {
            try
            {
                DbConnectionStringBuilder connectionStringBuilder1 = new()
                {
                    ConnectionString = connectionStringBuilder()
                };

                // A caller of this overload can pass an existing PurviewConnectionObject to reuse
                // it; otherwise a new one is created.
                if (connection == null)
                    connection = new PurviewConnectionObject();

                PurviewConnectionObject purviewContext = connection as PurviewConnectionObject;
                // Without a host key, DevelopmentEndpointUrl is left as it already is on the
                // object.
                if (connectionStringBuilder1.ContainsKey("host"))
                {
                    purviewContext.DevelopmentEndpointUrl = connectionStringBuilder1["host"].ToString();
                }

                // Count() forces the subscriptions to be enumerated, so an authentication or
                // network failure throws here and is reported by the catch instead of appearing
                // later.
                purviewContext.ArmClient.GetSubscriptions().Count();

                return new ConnectionResult(null, null, purviewContext);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }
        #endregion
    }
}
