/*
 * Specializes the shared data-profiling command set for Vertica by closing its generic base over
 * the Vertica client connection type, so all the logic lives in the base.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.Vertica.Commands
{
    public class DataProfilingCommandsSet
        : DataProfilingCommandsSetBase<global::Vertica.Data.VerticaClient.VerticaConnection>
    {
        /// <summary>
        /// Every argument, including the optional connection that defaults to null, goes to the
        /// base unchanged.
        /// </summary>
        public DataProfilingCommandsSet(
            ConfigurationDataBase configurationData,
            IQueryBuilderHelpers queryBuilderHelpers,
            object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
