/*
 * Builds one bundle of database synchronization command objects for a chosen connection type. The
 * generic class's constructor resolves a single configuration from the database type, connection
 * string and progress invoker. It then creates each command object with that same configuration
 * instance and the same connection type argument. The non-generic base exposes the configuration
 * and the commands through interfaces, so callers can use a set without naming the connection
 * type.
 */
using System.Data.Common;
using Brivitro.Data.Base.Interfaces.Synchronization.Checking;
using Brivitro.Data.Base.Interfaces.Synchronization.Dependencies;
using Brivitro.Data.Base.Interfaces.Synchronization.Objects;
using Brivitro.Data.Base.Interfaces.Synchronization.Procedures;
using Brivitro.Data.Base.Interfaces.Synchronization.Reports;
using Brivitro.Data.Base.Interfaces.Synchronization.Tables;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Checking;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Objects;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Procedures;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Reports;
using Brivitro.Data.Sql.Base.Commands.Synchronization.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Helpers;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// ConnectionType must be a concrete DbConnection subclass with a public parameterless
    /// constructor, and it is passed unchanged to every command class built below.
    /// </summary>
    public class SynchronizationCommandsSet<ConnectionType>: SynchronizationCommandsSetBase
        where ConnectionType: DbConnection, new()
    {
        /// <summary>
        /// All fifteen command properties and ConfigurationData are filled here, so a fully built
        /// set has none of them left null.
        /// </summary>
        public SynchronizationCommandsSet(DatabaseType databaseType, string connectionString,
            IProgressInvoker progressInvoker)
        {
            // The configuration is resolved once and shared, so all commands work from the same
            // database type, connection string and progress invoker.
            ConfigurationDataBase configuration = CommandsSetBase.GetConfigurationData(databaseType, connectionString, progressInvoker);
            ConfigurationData = configuration;
            Procedures = new ProceduresCommandsBase<ConnectionType>(configuration);
            Tables = new TablesCommandsBase<ConnectionType>(configuration);
            Checking = new CheckingCommandsBase<ConnectionType>(configuration);
            Dependencies = new DependenciesCommandsBase<ConnectionType>(configuration);
            Objects = new ObjectsCommandsBase<ConnectionType>(configuration);
            Parameters = new ParametersCommandsBase<ConnectionType>(configuration);
            Columns = new ColumnsCommandsBase<ConnectionType>(configuration);
            ConstraintsColumns = new ConstraintsColumnsCommandsBase<ConnectionType>(configuration);
            Constraints = new ConstraintsCommandsBase<ConnectionType>(configuration);
            RelationsColumns = new RelationsColumnsCommandsBase<ConnectionType>(configuration);
            Relations = new RelationsCommandsBase<ConnectionType>(configuration);
            TriggersDB = new TriggersCommandsBase<ConnectionType>(configuration);
            Reports = new ReportsCommandBase<ConnectionType>(configuration);
            ReportsColumns = new ReportsColumnsCommandBase<ConnectionType>(configuration);
            ReportsParameters = new ReportsParametersCommandBase<ConnectionType>(configuration);
        }
    }

    /// <summary>
    /// The setters are protected, so only a derived class such as the generic set can fill these
    /// properties, and a plain base instance leaves every one null.
    /// </summary>
    public class SynchronizationCommandsSetBase
    {
        /// <summary>
        /// This holds the same instance that every command object in the set was constructed with.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; protected set; }
        public ICheckingCommands Checking { get; protected set; }
        public IDependenciesCommands Dependencies { get; protected set; }
        public IObjectsCommands Objects { get; protected set; }
        public IParametersCommands Parameters { get; protected set; }
        public IProceduresCommands Procedures { get; protected set; }
        public IColumnsCommands Columns { get; protected set; }
        public IConstraintsColumnsCommands ConstraintsColumns { get; protected set; }
        public IConstraintsCommands Constraints { get; protected set; }
        public IRelationsColumnsCommands RelationsColumns { get; protected set; }
        public IRelationsCommands Relations { get; protected set; }
        public ITablesCommands Tables { get; protected set; }
        public ITriggersCommands TriggersDB { get; protected set; }
        public IReportsCommands Reports { get; protected set; }
        public IReportsColumnsCommands ReportsColumns { get; protected set; }
        public IReportsParametersCommands ReportsParameters { get; protected set; }
    }
}
