/*
 * Reuses the inherited data quality command set without any change. The constructor only passes
 * configuration, query helpers and an optional connection on to the base class.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Commands
{
    public class DataQualityCommandsSet : AzureSqlDataWarehouse.Commands.DataQualityCommandsSet
    {
        /// <summary>
        /// The connection defaults to null and is handed on unchanged; the base class decides how a
        /// missing one is handled.
        /// </summary>
        public DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null) : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }
}
