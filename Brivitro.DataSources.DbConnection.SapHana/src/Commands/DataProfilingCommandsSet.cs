/*
 * Binds the shared data-profiling commands to SAP HANA by fixing the connection type to
 * HanaConnection.
 */
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Sap.Data.Hana;

namespace Brivitro.DataSources.DbConnection.SapHana.Commands
{
    public class DataProfilingCommandsSet : DataProfilingCommandsSetBase<HanaConnection>
    {
        /// <summary>
        /// All arguments pass unchanged to the base; connection defaults to null when omitted.
        /// </summary>
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
