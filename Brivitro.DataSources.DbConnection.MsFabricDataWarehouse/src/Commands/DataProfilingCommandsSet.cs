/*
 * Adapts the inherited profiling command set to this warehouse by passing configuration, query
 * helpers and an optional connection straight to the base class. The only change is a hook that
 * now yields no text.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Commands
{
    public class DataProfilingCommandsSet : AzureSqlDataWarehouse.Commands.DataProfilingCommandsSet
    {
        public DataProfilingCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }

        /// <summary>
        /// Returns an empty string for every schema and object name, so any query text the base
        /// class builds with this hook gets nothing added.
        /// </summary>
        protected override string WithNolockHint(string objectSchema, string objectName)
        {
            return string.Empty;
        }
    }
}
