/*
 * Passes the Snowflake connection string and command timeout to the base class, and records this
 * provider's executing assembly in Assembly.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Snowflake.Configuration {
    public class ConfigurationData : ConfigurationDataBase {
        public ConfigurationData(string connectionString, int commandsTimeout)
            : base(connectionString, commandsTimeout) {
            Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
