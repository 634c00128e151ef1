/*
 * Specializes the shared data profiling command set for OdbcConnection and adds no behavior of its
 * own.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using System.Data.Odbc;

namespace Brivitro.DataSources.DbConnection.Db2.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<OdbcConnection>
    {
        /// <summary>
        /// The connection is typed object and defaults to null, and all three arguments go to the
        /// base unchanged.
        /// </summary>
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
