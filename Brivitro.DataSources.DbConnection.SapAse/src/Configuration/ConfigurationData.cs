/*
 * Configuration for the ASE data source; it hands the connection string and command timeout to the
 * base class.
 */
using System.Reflection;
using Brivitro.DataSources.DbConnection.SapAse;
using Brivitro.DataSources.DbConnection.SapAse.Commands;

namespace Brivitro.DataSources.DbConnection.SapAse.Configuration
{
    public class ConfigurationData : Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout) : base(connectionString, commandsTimeout)
        {
            // Stores the assembly that holds this code, the ASE project, in the inherited Assembly
            // property.
            this.Assembly = Assembly.GetExecutingAssembly();
        }
    }
}
