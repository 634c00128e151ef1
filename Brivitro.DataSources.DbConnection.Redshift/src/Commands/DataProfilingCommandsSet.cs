using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.Redshift.Commands
{
    /// <summary>
    /// Profiling over the PostgreSQL protocol; the commands are the Redshift ones of this assembly.
    /// </summary>
    public class DataProfilingCommandsSet : PostgreSql.Commands.DataProfilingCommandsSet
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
