using System.Reflection;

namespace Brivitro.DataSources.DbConnection.Redshift.Configuration
{
    /// <summary>
    /// Redshift speaks the PostgreSQL protocol, so it takes the PostgreSQL configuration; only the
    /// assembly differs, so the SQL files are looked up in this Redshift assembly.
    /// </summary>
    public class ConfigurationData : PostgreSql.Configuration.ConfigurationData
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
