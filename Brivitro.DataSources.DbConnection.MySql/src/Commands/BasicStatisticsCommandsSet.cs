/*
 * Runs the MySQL versions of the row-count and query-timestamp statistics for one database. Each
 * method builds a command through the base class's GetCommand, binds DATABASE_NAME and maps the
 * result rows to objects. Both methods swallow any failure and return null.
 */
using Brivitro.DataSources.Base.Interfaces;
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.DbConnection.Commands.BasicStatistics;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using Brivitro.DataSources.QueryBuilders;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.MySql.Commands
{
    public class BasicStatisticsCommandsSet : BasicStatisticsCommandsSetBase<MySqlConnection>
    {
        public BasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null)
             : base(configurationData, connection)
        {
        }

        /// <summary>
        /// Any exception thrown while building or running the command is caught and turned into
        /// null, cancellation included, so callers must check for null rather than wait for an
        /// exception.
        /// </summary>
        public async override Task<IEnumerable<RowCountData>> CountRows(string databaseName,
           CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                // The await sits inside the using block, so the command is disposed only after the
                // rows have been read.
                using (var command = GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("DATABASE_NAME", databaseName))
                    return await command.ExecuteForObjectsAsync<InitializableRowCountData>(cancellationToken);
            }
            catch { return null; }
        }

        /// <summary>
        /// Follows the same pattern as CountRows, but maps rows to
        /// InitializableQueryTimeStampsData, and DATABASE_NAME is the only value bound to the
        /// command.
        /// </summary>
        public async override Task<IEnumerable<QueryTimeStampsData>> ObjectQueryTimestamps(string databaseName,
            int versionNumber, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                using (var command = GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("DATABASE_NAME", databaseName))
                    return await command.ExecuteForObjectsAsync<InitializableQueryTimeStampsData>(cancellationToken);
            }
            catch { return null; }
        }
    }

}
