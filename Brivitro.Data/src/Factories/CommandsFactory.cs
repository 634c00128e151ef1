/*
 * Picks the command set for a database type. GetCommands builds a CommandsSet over SqlConnection
 * for the four SQL Server family types and returns null for any other type.
 * GetRepositorySelectCommands always builds repository select commands and passes no progress
 * invoker.
 */
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Select.Repository;
using Brivitro.Helpers;
using Microsoft.Data.SqlClient;

namespace Brivitro.Data.Factories
{
    public abstract class CommandsFactory
    {
        public static CommandsSetBase GetCommands(DatabaseType databaseType, string connectionString, IProgressInvoker progressInvoker)
        {
            if (databaseType == DatabaseType.SqlServer
			    || databaseType == DatabaseType.AzureSQLDatabase
			    || databaseType == DatabaseType.AzureSQLDataWarehouse
                || databaseType == DatabaseType.MsFabricDataWarehouse)
            {
                return new CommandsSet<SqlConnection>(databaseType, connectionString, progressInvoker);
            }

            return null;
        }

        public static RepositoryCommandsBase<SqlConnection> GetRepositorySelectCommands(DatabaseType databaseType, string connectionString)
        {
            // The configuration comes from CommandsSetBase.GetConfigurationData, which is null for
            // types outside the SQL Server family.
            return new RepositoryCommandsBase<SqlConnection>(CommandsSetBase.GetConfigurationData(databaseType, connectionString, null));
        }
    }
}
