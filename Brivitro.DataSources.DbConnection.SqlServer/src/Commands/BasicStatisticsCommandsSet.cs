/*
 * Runs SQL Server statistics queries through the base command set: each method gets a command by a
 * key from MethodName.GetMethodName(), binds the database name as DATABASE_NAME and maps result
 * rows to data objects. Any failure reaches callers as null instead of an exception.
 */
namespace Brivitro.DataSources.DbConnection.SqlServer.Commands
{
    using Brivitro.DataSources.Base.Models;
    using Brivitro.DataSources.DbConnection.Commands.BasicStatistics;
    using Brivitro.DataSources.DbConnection.Configuration;
    using Brivitro.DataSources.DbConnection.Support.Extensions;
    using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
    using Brivitro.DataSources.DbConnection.Support.Tools;
    using Microsoft.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Threading;
    using System.Threading.Tasks;

    public class BasicStatisticsCommandsSet
        : Brivitro.DataSources.DbConnection.Commands.DataProfiling.BasicStatisticsCommandsSetBase<SqlConnection>
    {
        public BasicStatisticsCommandsSet(
            ConfigurationDataBase configurationData,
            object connection = null)
            : base(configurationData, connection)
        {
        }

        public override async Task<IEnumerable<RowCountData>> CountRows(string databaseName,
            CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                // The optional transaction goes to GetCommand, so the query can run inside a
                // transaction the caller has open.
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("DATABASE_NAME", databaseName)
                    .ExecuteForObjectsAsync<InitializableRowCountData>(cancellationToken);
            }
            catch
            {
                // Every exception is caught here, cancellation included, so callers must check for
                // null, which differs from an empty sequence.
                return null;
            }
        }

        #region Query Timestamps
        public override async Task<IEnumerable<QueryTimeStampsData>> ObjectQueryTimestamps(string databaseName,
            int versionNumber, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                // A versionNumber of 11 or more uses the plain key, while 10 adds the "Legacy"
                // prefix; only the key differs, and the parameter and row mapping are shared.
                return await (versionNumber >= 11
                    ? GetCommand(MethodName.GetMethodName(), transaction)
                    : GetCommand("Legacy" + MethodName.GetMethodName(), transaction))
                    .AddCustomParameter("DATABASE_NAME", databaseName)
                    .ExecuteForObjectsAsync<InitializableQueryTimeStampsData>(cancellationToken);
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
