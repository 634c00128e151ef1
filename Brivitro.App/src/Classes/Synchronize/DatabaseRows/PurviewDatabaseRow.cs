/*
 * Connection descriptor for Purview sources. The constructor passes the host through GetEndpoint
 * before the base constructor stores it. TryConnection gets the Purview connection support object
 * from the factory, runs its test with a deferred connection string, and closes the result when
 * the test fails.
 */
using System;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.ConnectionsSupports;
using Brivitro.Import.SourcesSupports.Factories;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    /// <summary>
    /// Purview descriptor; the host is stored without a trailing "/catalog".
    /// </summary>
    public class PurviewDatabaseRow : DatabaseRow
    {
        /// <summary>
        /// GetEndpoint is static, so it can run inside the base argument list. All other arguments
        /// pass through unchanged.
        /// </summary>
        public PurviewDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name,
            string title,
            string host,
            string user,
            string password,
            bool windowsAuthentication,
            int? id,
            string filter,
            string dbmsVersion,
            string port,
            AuthenticationTypeEnum? sqlAuthentication,
            string perspective)
            : base(
                  databaseType,
                  name,
                  title,
                  GetEndpoint(host),
                  user,
                  password,
                  windowsAuthentication,
                  id,
                  filter,
                  dbmsVersion,
                  port,
                  sqlAuthentication,
                  perspective)
        {
        }

        public ConnectionResult TryConnection(object connection, IExceptionHandler exceptionHandler, bool useOnlyRequiredFields = false)
        {
            // Only Purview uses the Purview connection test; other types fall back to the base
            // test and ignore the connection argument.
            if (Type == SharedDatabaseTypeEnum.DatabaseType.Purview)
            {
                // The "as" cast yields null if the factory returns another support type, and the
                // next call then throws.
                var connectionsSupport = ConnectionsSupportFactory
                    .GetConnectionsSupport(Type.Value) as PurviewConnectionsSupport;
                // The delegate reads ConnectionString only when the test asks for it, not at this
                // call.
                var result = connectionsSupport.TryConnection(() => ConnectionString, connection);
                // On failure the connection is closed here; on success it is returned open and the
                // caller owns it.
                if (!result.IsSuccess)
                {
                    connectionsSupport.CloseConnection(result.Connection);
                }

                return result;
            }
            return base.TryConnection(exceptionHandler, useOnlyRequiredFields);
        }

        /// <summary>
        /// Null, empty or whitespace input is returned as is. The match ignores case, so
        /// "abc/Catalog" becomes "abc".
        /// </summary>
        public static string GetEndpoint(string originalUrl)
        {
            const string catalogSuffix = "/catalog";

            if (!string.IsNullOrWhiteSpace(originalUrl) && originalUrl.EndsWith(catalogSuffix, StringComparison.OrdinalIgnoreCase))
            {
                // Only one suffix is removed. For "abc/catalog" (length 11), Substring(0, 3) gives
                // "abc", and "x/catalog/catalog" gives "x/catalog".
                return originalUrl.Substring(0, originalUrl.Length - catalogSuffix.Length);
            }
            return originalUrl;
        }
    }
}
