/*
 * Abstract base for a set of command groups: parsing, manipulation and select, each assigned only
 * by subclasses. The static helper builds SQL Server configuration data for the four SQL Server
 * family database types, using the timeout in CommandsTimeout.Timeout as it is at call time.
 */
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Select.Repository;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServer.Configuration;
using Brivitro.Data.Tools;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions.SQL;

namespace Brivitro.Data.Commands
{
    public abstract class CommandsSetBase
    {
        public IParsing Parsing { get; protected set; }
        public ManipulationCommandsSetBase Manipulation { get;protected set; }
        public SelectCommandsSetBase Select { get; protected set; }

        public static ConfigurationDataBase GetConfigurationData(DatabaseType databaseType, string connectionString, IProgressInvoker progressInvoker)
        {
            ConfigurationDataBase configurationData = null;
            if (databaseType == DatabaseType.SqlServer
                || databaseType == DatabaseType.AzureSQLDatabase
                || databaseType == DatabaseType.AzureSQLDataWarehouse
                || databaseType == DatabaseType.MsFabricDataWarehouse)
            {
                configurationData = new Sql.SqlServer.Configuration.ConfigurationData(connectionString, CommandsTimeout.Timeout, progressInvoker);
            }

            // Any database type outside the four listed returns null, so callers must check before
            // using the result.
            return configurationData;
        }
    }
}
