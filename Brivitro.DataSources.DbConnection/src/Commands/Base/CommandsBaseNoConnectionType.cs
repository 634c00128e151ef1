/*
 * Holds the settings shared by every command set: the configuration, the resource folder of the
 * SQL files, the command prefix, a default row limit and a random generator.
 */
using Brivitro.DataSources.DbConnection.Configuration;
using System;

namespace Brivitro.DataSources.DbConnection.Commands.Base
{
    public abstract class CommandsBaseNoConnectionType
    {
        protected ConfigurationDataBase ConfigurationData { get; set; }
        protected string ConnectionString { get => ConfigurationData.ConnectionString; }
        protected string SqlFilesPath { get; set; }
        protected string CommandsPrefix { get; set; }
        protected int rowsToReturnCount;
        protected readonly Random random;

        public CommandsBaseNoConnectionType(ConfigurationDataBase configurationData, string commandsPrefix)
        {
            ConfigurationData = configurationData;
            // Copied from static configuration at construction, so later changes there don't reach
            // an existing instance.
            SqlFilesPath = Configuration.Configuration.SqlFilesPath;
            CommandsPrefix = commandsPrefix;
            rowsToReturnCount = 10000;
            random = new Random();
        }
    }
}
