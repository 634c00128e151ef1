/*
 * Fetches the row-count records of a named Oracle database through the shared basic-statistics
 * base, for whichever Oracle client connection type the class is closed over. The command text
 * comes from the base, gets DATABASE_NAME filled in, and its result rows are read as
 * InitializableRowCountData objects.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Commands.BasicStatistics;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Extensions.DbCommandDbDataReader;
using Brivitro.DataSources.DbConnection.Support.Tools;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    /// <summary>
    /// The Oracle basic-statistics commands over any Oracle client connection type.
    /// </summary>
    public class BasicStatisticsCommandsSet<ConnectionType> : BasicStatisticsCommandsSetBase<ConnectionType>
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// The connection is optional and is passed as given to the base.
        /// </summary>
        public BasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null)
            : base(configurationData, connection)
        {
        }

        /// <summary>
        /// Runs the command named after this method; any failure gives null.
        /// </summary>
        public override async Task<IEnumerable<RowCountData>> CountRows(string databaseName, CancellationToken cancellationToken, DbTransaction transaction = null)
        {
            try
            {
                return await GetCommand(MethodName.GetMethodName(), transaction)
                    .AddCustomParameter("DATABASE_NAME", databaseName)
                    .ExecuteForObjectsAsync<InitializableRowCountData>(cancellationToken);
            }
            catch
            {
                // Any failure, cancellation included because the bare catch also takes
                // OperationCanceledException, yields null rather than an empty sequence, so
                // callers must check for null.
                return null;
            }
        }
    }
}
