/*
 * Assembles, for one DbConnection-derived connection class, a parsing component plus manipulation
 * and select command sets, all built from the same database type, connection string and progress
 * invoker. The constructor fills the three protected-set properties inherited from
 * CommandsSetBase, so a finished instance exposes Parsing, Manipulation and Select together. The
 * manipulation side resolves its configuration through CommandsSetBase.GetConfigurationData. As a
 * result, the database type decides whether its command groups get a SQL Server configuration or
 * none.
 */
using Brivitro.Data.Base.Interfaces.Manipulation.Areas;
using Brivitro.Data.Base.Interfaces.Manipulation.BasicStatistics;
using Brivitro.Data.Base.Interfaces.Manipulation.Classificator;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomConnectors;
using Brivitro.Data.Base.Interfaces.Manipulation.CustomFields;
using Brivitro.Data.Base.Interfaces.Manipulation.DataLineage;
using Brivitro.Data.Base.Interfaces.Manipulation.DataProfiling;
using Brivitro.Data.Base.Interfaces.Manipulation.Dependencies;
using Brivitro.Data.Base.Interfaces.Manipulation.Documentations;
using Brivitro.Data.Base.Interfaces.Manipulation.Domains;
using Brivitro.Data.Base.Interfaces.Manipulation.Erd;
using Brivitro.Data.Base.Interfaces.Manipulation.Glossaries;
using Brivitro.Data.Base.Interfaces.Manipulation.InterfaceTables;
using Brivitro.Data.Base.Interfaces.Manipulation.LinkedSources;
using Brivitro.Data.Base.Interfaces.Manipulation.Lookups;
using Brivitro.Data.Base.Interfaces.Manipulation.ManualDatabases;
using Brivitro.Data.Base.Interfaces.Manipulation.Notifications;
using Brivitro.Data.Base.Interfaces.Manipulation.Objects;
using Brivitro.Data.Base.Interfaces.Manipulation.Procedures;
using Brivitro.Data.Base.Interfaces.Manipulation.Reports;
using Brivitro.Data.Base.Interfaces.Manipulation.ReportsUsage;
using Brivitro.Data.Base.Interfaces.Manipulation.SchemaImportsAndChanges;
using Brivitro.Data.Base.Interfaces.Manipulation.Tables;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Areas;
using Brivitro.Data.Sql.Base.Commands.Manipulation.BasicStatistics;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Classificator;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomConnectors;
using Brivitro.Data.Sql.Base.Commands.Manipulation.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage;
using Brivitro.Data.Sql.Base.Commands.Manipulation.DataProfiling;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Documentations;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Domains;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Erd;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Glossaries;
using Brivitro.Data.Sql.Base.Commands.Manipulation.ImportTables;
using Brivitro.Data.Sql.Base.Commands.Manipulation.InterfaceTables;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Lookups;
using Brivitro.Data.Sql.Base.Commands.Manipulation.ManualDatabases;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Objects;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Procedures;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Reports;
using Brivitro.Data.Sql.Base.Commands.Manipulation.ReportsUsage;
using Brivitro.Data.Sql.Base.Commands.Manipulation.SchemaImportsAndChanges;
using Brivitro.Data.Sql.Base.Commands.Manipulation.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions.SQL;
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// Groups the parsing, manipulation and select commands for one connection type.
    /// </summary>
    public class CommandsSet<ConnectionType> : CommandsSetBase
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Nothing here checks the arguments; they are handed on unchanged. For example,
        /// DatabaseType.AzureSQLDatabase with a given connection string reaches the manipulation
        /// set exactly as passed, where it selects the SQL Server configuration.
        /// </summary>
        public CommandsSet(DatabaseType databaseType, string connectionString, IProgressInvoker progressInvoker)
        {
            // Manipulation and select each build their own configuration from the same arguments,
            // so they do not share one instance.
            Parsing = new Parsing();
            // The same ConnectionType argument is forwarded, so the manipulation command groups
            // are generic over the connection class this set was created for.
            Manipulation = new ManipulationCommandsSet<ConnectionType>(databaseType, connectionString, progressInvoker);
            // Select receives the identical three arguments and type argument, keeping both
            // command sets aimed at the same database and progress reporting.
            Select = new SelectCommandsSet<ConnectionType>(databaseType, connectionString, progressInvoker);
        }
    }
}
