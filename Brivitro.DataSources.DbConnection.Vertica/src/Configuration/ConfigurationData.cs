/*
 * Holds the Vertica connection string and command timeout, plus the assembly that contains this
 * class.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.Vertica.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout)
            : base(connectionString, commandsTimeout)
        {
            // GetExecutingAssembly returns the assembly holding this constructor's code, not the
            // caller's assembly.
            Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
