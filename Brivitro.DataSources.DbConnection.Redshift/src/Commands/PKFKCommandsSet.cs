using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Redshift.Commands
{
    /// <summary>
    /// Primary and foreign key tests over the PostgreSQL protocol; the commands are the Redshift
    /// ones of this assembly.
    /// </summary>
    public class PKFKCommandsSet : PostgreSql.Commands.PKFKCommandsSet
    {
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }
    }
}
