/*
 * Configuration built from a connection string and a command timeout, which the base receives.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Db2.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            // GetExecutingAssembly runs here, so Assembly is this class's own assembly, not the
            // caller's.
            this.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
