/*
 * Holds HANA connection settings and records the assembly containing this class.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.SapHana.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            // GetExecutingAssembly yields this class's own assembly, not the caller's.
            Assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }

    }
}
