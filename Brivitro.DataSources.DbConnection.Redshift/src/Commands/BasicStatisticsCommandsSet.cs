using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Redshift.Commands
{
    /// <summary>
    /// Row counts over the PostgreSQL protocol; the commands are the Redshift ones of this
    /// assembly.
    /// </summary>
    public class BasicStatisticsCommandsSet : PostgreSql.Commands.BasicStatisticsCommandsSet
    {
        public BasicStatisticsCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }
    }
}
