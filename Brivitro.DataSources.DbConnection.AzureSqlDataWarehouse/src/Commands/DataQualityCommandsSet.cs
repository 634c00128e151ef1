/*
 * Passes its configuration, query builder helpers and optional connection unchanged to the SQL
 * Server data quality command set and adds nothing of its own.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Commands
{
    public class DataQualityCommandsSet : SqlServer.Commands.DataQualityCommandsSet
    {
        public DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
