/*
 * Points the base configuration at this assembly and sets the batch separator for command scripts.
 */
namespace Brivitro.DataSources.DbConnection.SqlServer.Configuration
{
    using System;
    using System.Reflection;

    public class ConfigurationData : Brivitro.DataSources.DbConnection.Configuration.ConfigurationDataBase
    {
        public ConfigurationData(string connectionString, int commandsTimeout)
            : base(connectionString, commandsTimeout)
        {
            Assembly = Assembly.GetExecutingAssembly();
            // The separator is GO on a line of its own, with the platform's newline on both sides.
            CommandsSeparator = Environment.NewLine + "GO" + Environment.NewLine;
        }
    }
}
