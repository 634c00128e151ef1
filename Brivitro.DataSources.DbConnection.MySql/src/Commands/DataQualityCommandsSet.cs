/*
 * Binds the shared data-quality command set to MySqlConnection and exposes it as
 * IDataQualityCommandsSet. All behaviour comes from DataQualityCommandsSetBase, and the
 * constructor only forwards the configuration, the helpers and an optional connection.
 */
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling;
using Brivitro.DataSources.DbConnection.Configuration;
using Brivitro.DataSources.QueryBuilders.Interfaces;
using MySqlConnector;

namespace Brivitro.DataSources.DbConnection.MySql.Commands
{
    public class DataQualityCommandsSet : DataQualityCommandsSetBase<MySqlConnection>, IDataQualityCommandsSet
    {
        public DataQualityCommandsSet(ConfigurationDataBase configurationData, IQueryBuilderHelpers queryBuilderHelpers, object connection = null)
            : base(configurationData, queryBuilderHelpers, connection)
        {
        }
    }

}
