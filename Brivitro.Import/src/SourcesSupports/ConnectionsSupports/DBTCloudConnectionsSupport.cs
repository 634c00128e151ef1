/*
 * Checks dbt Cloud access by downloading the artifacts of one run, and returns the parsed result
 * in place of a live connection. GetConnectionString packs token, account, run id and host into a
 * key=value string. TryConnectionAsync reads those same keys back, fetches the manifest and, when
 * available, the catalog, and wraps them in a DBTPackage. TryConnection only blocks on the async
 * version.
 */
using Brivitro.DBTConnector;
using Brivitro.DBTConnector.DBTCloud;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using System;
using System.Data.Common;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class DBTCloudConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// Sentinel text compared against the fetched manifest; a manifest equal to it means the
        /// run has no manifest.
        /// </summary>
        const string MANIFEST_FILE_NOT_AVAILABLE = "Not found.";
        public void CloseConnection(object connection)
        {

        }
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // These keys must match the ones TryConnectionAsync reads back; Param2 holds the run
            // id and Login the account id.
            var builder = new DbConnectionStringBuilder
                {
                    { "token", parameters.Password },
                    { "account", parameters.Login },
                    { "runId", parameters.Param2 },
                    { "host", parameters.Host },
                };

            return builder?.ConnectionString;
        }

        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            // Task.Run starts the async work on a pool thread before blocking, so its
            // continuations do not need the caller's synchronization context.
            return Task.Run(() => TryConnectionAsync(tryConnectionParameters)).GetAwaiter().GetResult();
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = tryConnectionParameters.ConnectionStringBuilder() };
                string token = builder["token"].ToString();
                string endpoint = builder["host"].ToString();
                // Account and run id must be whole numbers; text such as "abc" makes
                // BigInteger.Parse throw FormatException, which the catch turns into a failed
                // result.
                var account = System.Numerics.BigInteger.Parse(builder["account"].ToString());
                var runId = System.Numerics.BigInteger.Parse(builder["runId"].ToString());


                var client = new DBTCloudClient(token, endpoint);
                string manifestFile = await client.GetManifestFileAsync(account, runId);
                string catalogFile = null;
                // The catalog is optional: when the client reports it unavailable, catalogFile
                // stays null and DBTPackage receives null.
                if (await client.IsCatalogAvailableAsync(account, runId))
                {
                    catalogFile = await client.GetCatalogFileAsync(account, runId);
                }

                if (manifestFile == MANIFEST_FILE_NOT_AVAILABLE)
                {
                    // The thrown exception is caught below and becomes a failed result carrying
                    // that exception's message.
                    throw new NoManifestFileDbtCloudException();
                }

                var result = new DBTPackage(manifestFile, catalogFile);
                // A package with warnings still counts as usable; the result is flagged IsWarning
                // and carries the warning text instead of "OK".
                if (result.HasWarnings)
                {
                    return new ConnectionResult(null, result.WarningMessage, result)
                    {
                        IsWarning = true
                    };
                }

                return new ConnectionResult(null, "OK", result);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(ex, ex.Message);
            }
        }
    }
}
