/*
 * Binds the Oracle data-profiling command set to Devart's universal connection type and passes the
 * configuration and query-builder helpers to the base class.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.Oracle.Commands
{
    public class UniOracleDataProfilingCommandsSet : OracleDataProfilingCommandsSet<Devart.Data.Universal.UniConnection>
    {
        public UniOracleDataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers) 
            : base(configurationData, queryBuilderHelpers, null)
        {
        }
    }
}
