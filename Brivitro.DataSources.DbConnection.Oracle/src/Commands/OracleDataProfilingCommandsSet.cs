using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    /// <summary>
    /// The Oracle profiling commands over any Oracle client connection type.
    /// </summary>
    public class OracleDataProfilingCommandsSet<ConnectionType> : DataProfilingCommandsSetBase<ConnectionType>
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// The territory whose week starts on Sunday, so day-of-week numbers run from 1 (Sunday)
        /// to 7 (Saturday), as the day-of-week results expect.
        /// </summary>
        private const string SessionNlsTerritory = "AMERICA";

        public OracleDataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }

        /// <summary>
        /// Sets the session territory on the transaction's connection, so the day-of-week numbering
        /// of the following commands in that session does not depend on the server's settings.
        /// </summary>
        protected async Task SetSessionNlsTerritory(CancellationToken cancellationToken, DbTransaction transaction)
        {
            await CreateCommand($"ALTER SESSION SET NLS_TERRITORY = '{SessionNlsTerritory}'", transaction)
                .ExecuteNonQueryManagedAsync(cancellationToken);
        }
    }
}
