/*
 * MySQL configuration holding the connection string and the command timeout.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using System.Reflection;

namespace Brivitro.DataSources.DbConnection.MySql.Configuration
{
    public class ConfigurationData : ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            // GetExecutingAssembly returns the assembly that contains this constructor, so the
            // base class is given the MySQL provider's assembly.
            Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
