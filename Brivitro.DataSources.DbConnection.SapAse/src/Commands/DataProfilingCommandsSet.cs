/*
 * Specializes the shared data-profiling command set for AseConnection from AdoNetCore.AseClient
 * and adds no behaviour of its own.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.DbConnection.SapAse.Configuration;
using AdoNetCore.AseClient;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.SapAse.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<AseConnection>
    {
        /// <summary>
        /// Forwards all three arguments unchanged to the base constructor; the connection is typed
        /// as object and defaults to null when the caller omits it.
        /// </summary>
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
