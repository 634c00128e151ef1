/*
 * Builds Oracle connection strings and opens `OracleConnection` objects, either through a Direct
 * TCP descriptor or through a cloud wallet. For a cloud wallet, `OracleWalletHelper` unpacks the
 * wallet into one process-wide directory before the connection opens. The connection's `TnsAdmin`
 * points at that directory, and `CloseConnection` uses the same value to decide whether to delete
 * it. The instance `TryConnection` and `TryConnectionAsync` unpack the wallet themselves, while
 * the static `TryConnection` used by `GetNewConnection` expects the wallet to be unpacked already.
 * Connection failures come back as a `ConnectionResult` instead of being thrown; only
 * `GetConnectionString` throws.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Oracle.ManagedDataAccess.Client;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class OracleConnectionsSupport : IConnectionsSupport
    {
        /// <inheritdoc />
        public void CloseConnection(object connection)
        {
            // If the object is not a `DbConnection`, nothing is closed. The wallet check below
            // still runs, but it is false for any object that is not an `OracleConnection`.
            var dbConnection = connection as DbConnection;
            // Only a cloud-wallet connection reads the unpacked wallet (its TnsAdmin).
            var isWalletConnection = (connection as OracleConnection)?.TnsAdmin == OracleWalletHelper.UnpackedWalletPath;
            // A connection that is already closed is neither closed nor disposed here.
            if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }

            // Any failure while deleting, such as a file still in use, is swallowed, so closing
            // always returns normally.
            try
            {
                // The unpacked wallet directory is shared by the whole process; closing a
                // cloud-wallet connection deletes it, a Direct one leaves it.
                if (isWalletConnection && Directory.Exists(OracleWalletHelper.UnpackedWalletPath))
                {
                    // The delete is recursive and removes every unpacked wallet file along with
                    // the directory.
                    Directory.Delete(OracleWalletHelper.UnpackedWalletPath, true);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <inheritdoc />
        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }

            // `Param1` holds the connection-type text, and `Param3` is passed on only as the
            // cloud-wallet data source.
            var connectionType = ConnectionTypeEnum.StringToType(parameters.Param1);
            var dataSource = parameters.Param3;
            var identifierName = parameters.IdentifierName;

            return GetConnectionString(parameters.Host, parameters.Login, parameters.Password, parameters.Port, identifierName, parameters.IsServiceName, connectionType, dataSource);
        }

        /// <summary>
        /// For example, Direct with host db1, port 1521, service ORCL and `isServiceName` true
        /// gives `Data
        /// Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=db1)(PORT=1521)))(CONNECT_DATA=(SERVICE_NAME=ORCL)));`,
        /// followed by the builder's user and password keywords. With `isServiceName` false,
        /// `SID=ORCL` is used instead.
        /// </summary>
        public static string GetConnectionString(string host, string login, string password, int? port, string serviceName, bool isServiceName, ConnectionTypeEnum.ConnectionType connectionType, string dataSource)
        {
            // The port is required only for Direct, because a cloud-wallet string never uses host
            // or port.
            if (!port.HasValue && connectionType == ConnectionTypeEnum.ConnectionType.Direct)
            {
                throw new ArgumentException("Specified port is not valid.");
            }

            if (connectionType == ConnectionTypeEnum.ConnectionType.Direct)
            {
                string instanceIdentifier = isServiceName ? "SERVICE_NAME=" + serviceName : "SID=" + serviceName;
                var connectionString = $"Data Source=(DESCRIPTION=(ADDRESS_LIST=" + $"(ADDRESS=(PROTOCOL=TCP)(HOST={host})(PORT={port})))" + $"(CONNECT_DATA=({instanceIdentifier})));";

                var oraConnBuilder = new OracleConnectionStringBuilder
                {
                    UserID = login,
                    Password = password
                };

                // The builder holds only the credentials, so its output is appended after the
                // descriptor's closing semicolon.
                return connectionString + (oraConnBuilder.ToString() ?? "");
            }
            else if (connectionType == ConnectionTypeEnum.ConnectionType.CloudWallet)
            {
                // The wallet location names the unpacked directory, so the wallet must be unpacked
                // before this string is used to open a connection. Pooling is switched on here,
                // while Direct keeps the driver default.
                return new OracleConnectionStringBuilder
                {
                    WalletLocation = "(SOURCE = (METHOD = file)(METHOD_DATA = (DIRECTORY = " + OracleWalletHelper.UnpackedWalletPath + ")))",
                    DataSource = dataSource,
                    UserID = login,
                    Password = password,
                    Pooling = true,
                }.ToString();
            }

            // Any other connection type yields an empty string rather than an exception.
            return string.Empty;
        }

        /// <summary>
        /// Unpacks the wallet first when needed, then delegates to the static overload. Exceptions
        /// from unpacking are caught here and converted into a failed result.
        /// </summary>
        public ConnectionResult TryConnection(TryConnectionParameters tryConnectionParameters)
        {
            try
            {
                var connectionType = ConnectionTypeEnum.StringToType(tryConnectionParameters.Param1);
                if (connectionType == ConnectionTypeEnum.ConnectionType.CloudWallet)
                {
                    OracleWalletHelper.UnpackWalletFile(tryConnectionParameters.Param2);
                }

                return TryConnection(tryConnectionParameters.ConnectionStringBuilder, tryConnectionParameters.User, connectionType);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, OracleExceptionHandler.GetExceptionMessage(e));
            }
        }

        public async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters tryConnectionParameters)
        {
            // The user-name check ignores case, and it returns before any wallet is unpacked or
            // connection created.
            if ("sys".Equals(tryConnectionParameters.User?.ToLower()))
            {
                return new ConnectionResult(new Exception(), "Brivitro does not support connection as SYS user." +
                                                             Environment.NewLine + "Please connect as a regular user.");
            }
            try
            {
                DbConnection connection;
                if (ConnectionTypeEnum.StringToType(tryConnectionParameters.Param1) == ConnectionTypeEnum.ConnectionType.CloudWallet)
                {
                    OracleWalletHelper.UnpackWalletFile(tryConnectionParameters.Param2);
                    // Setting `TnsAdmin` to the unpacked path also marks this connection for
                    // wallet deletion in `CloseConnection`.
                    connection = new OracleConnection(tryConnectionParameters.ConnectionStringBuilder())
                    {
                        TnsAdmin = OracleWalletHelper.UnpackedWalletPath
                    };
                }
                else
                {
                    connection = new OracleConnection(tryConnectionParameters.ConnectionStringBuilder());
                }

                // On success the caller receives an open connection and owns it; it is released
                // through `CloseConnection`.
                await connection.OpenAsync(tryConnectionParameters.CancellationToken);
                return new ConnectionResult(null, null, connection);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, OracleExceptionHandler.GetExceptionMessage(e));
            }
        }
        
        /// <summary>
        /// Does not unpack a wallet. The connection-string delegate runs inside the try, so errors
        /// such as the missing-port `ArgumentException` become failed results.
        /// </summary>
        public static ConnectionResult TryConnection(Func<string> connectionStringBuilder, string user, ConnectionTypeEnum.ConnectionType connectionType)
        {
            if ("sys".Equals(user?.ToLower()))
            {
                return new ConnectionResult(new Exception(), "Brivitro does not support connection as SYS user." +
                                                             Environment.NewLine + "Please connect as a regular user.");
            }

            try
            {
                DbConnection connection;
                if (connectionType == ConnectionTypeEnum.ConnectionType.CloudWallet)
                {
                    connection = new OracleConnection(connectionStringBuilder())
                    {
                        TnsAdmin = OracleWalletHelper.UnpackedWalletPath
                    };
                }
                else
                {
                    connection = new OracleConnection(connectionStringBuilder());
                }

                connection.Open();
                return new ConnectionResult(null, null, connection);
            }
            catch (Exception e)
            {
                return new ConnectionResult(e, OracleExceptionHandler.GetExceptionMessage(e));
            }
        }

        public static object GetNewConnection(ISynchronizeParameters synchronizeParameters)
        {
            var connectionType = ConnectionTypeEnum.StringToType(synchronizeParameters.ImportDatabaseRow.Param1);
            // The identifier is `ServiceName`, falling back to `OracleSid`, while
            // `InstanceIdentifier` alone decides whether the SERVICE_NAME or SID keyword is
            // written.
            string dataSource = synchronizeParameters.ImportDatabaseRow.Param3;

            // Configure connection string
            var connResult = TryConnection(() =>
                GetConnectionString(
                    synchronizeParameters.Host,
                    synchronizeParameters.ImportDatabaseRow.User,
                    synchronizeParameters.ImportDatabaseRow.Password,
                    synchronizeParameters.ImportDatabaseRow.Port,
                    synchronizeParameters.ImportDatabaseRow.ServiceName ?? synchronizeParameters.ImportDatabaseRow.OracleSid,
                    synchronizeParameters.ImportDatabaseRow.InstanceIdentifier == InstanceIdentifierEnum.InstanceIdentifier.ServiceName,
                    connectionType,
                    dataSource
                )
            , synchronizeParameters.ImportDatabaseRow.User, connectionType);

            // Failure details are dropped, and callers only see null.
            if (connResult.IsSuccess)
            {
                return connResult.Connection;
            }
            else
            {
                return null;
            }
        }
    }
}
