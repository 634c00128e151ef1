/*
 * Builds, for one repository database, a full set of query command groups and exposes each through
 * a property typed by its interface. The constructor gets one configuration from
 * CommandsSetBase.GetConfigurationData using the database type, connection string and progress
 * invoker. It stores that configuration in ConfigurationData and then constructs 30 command
 * groups, each closed over ConnectionType and given that configuration. SelectCommandsSetBase only
 * declares the properties, so a derived constructor such as this one must fill them. No group is
 * handed another group, so the groups can be built in any order once the configuration exists.
 */
using Brivitro.Data.Base.Interfaces.Select.Areas;
using Brivitro.Data.Base.Interfaces.Select.Classificator;
using Brivitro.Data.Base.Interfaces.Select.CustomConnectors;
using Brivitro.Data.Base.Interfaces.Select.CustomFields;
using Brivitro.Data.Base.Interfaces.Select.DataLineage;
using Brivitro.Data.Base.Interfaces.Select.DataProfiling;
using Brivitro.Data.Base.Interfaces.Select.Dependencies;
using Brivitro.Data.Base.Interfaces.Select.Documentations;
using Brivitro.Data.Base.Interfaces.Select.Domains;
using Brivitro.Data.Base.Interfaces.Select.Erd;
using Brivitro.Data.Base.Interfaces.Select.Glossaries;
using Brivitro.Data.Base.Interfaces.Select.InterfaceTables;
using Brivitro.Data.Base.Interfaces.Select.LinkedSources;
using Brivitro.Data.Base.Interfaces.Select.Licenses;
using Brivitro.Data.Base.Interfaces.Select.Lookups;
using Brivitro.Data.Base.Interfaces.Select.ManualDatabases;
using Brivitro.Data.Base.Interfaces.Select.Modules;
using Brivitro.Data.Base.Interfaces.Select.ObjectBrowser;
using Brivitro.Data.Base.Interfaces.Select.Procedures;
using Brivitro.Data.Base.Interfaces.Select.Repository;
using Brivitro.Data.Base.Interfaces.Select.Reports;
using Brivitro.Data.Base.Interfaces.Select.ReportsUsage;
using Brivitro.Data.Base.Interfaces.Select.Search;
using Brivitro.Data.Base.Interfaces.Select.SchemaImportsAndChanges;
using Brivitro.Data.Base.Interfaces.Select.Tables;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Sql.Base.Commands.Select.Areas;
using Brivitro.Data.Sql.Base.Commands.Select.Classificator;
using Brivitro.Data.Sql.Base.Commands.Select.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Select.DataLineage;
using Brivitro.Data.Sql.Base.Commands.Select.DataProfiling;
using Brivitro.Data.Sql.Base.Commands.Select.Dependencies;
using Brivitro.Data.Sql.Base.Commands.Select.Documentations;
using Brivitro.Data.Sql.Base.Commands.Select.Domains;
using Brivitro.Data.Sql.Base.Commands.Select.Erd;
using Brivitro.Data.Sql.Base.Commands.Select.Glossaries;
using Brivitro.Data.Sql.Base.Commands.Select.InterfaceTables;
using Brivitro.Data.Sql.Base.Commands.Select.ManualDatabases;
using Brivitro.Data.Sql.Base.Commands.Select.Modules;
using Brivitro.Data.Sql.Base.Commands.Select.ObjectBrowser;
using Brivitro.Data.Sql.Base.Commands.Select.Procedures;
using Brivitro.Data.Sql.Base.Commands.Select.Repository;
using Brivitro.Data.Sql.Base.Commands.Select.Reports;
using Brivitro.Data.Sql.Base.Commands.Select.ReportsUsage;
using Brivitro.Data.Sql.Base.Commands.Select.Search;
using Brivitro.Data.Sql.Base.Commands.Select.SchemaImportsAndChanges;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.SqlServer.Configuration;
using Brivitro.Helpers;
using System.Data.Common;
using Brivitro.Data.Sql.Base.Commands.Select.LinkedSources;
using Brivitro.Data.Sql.Base.Commands.Select.Lookups;
using Brivitro.Data.Sql.Base.Commands.Select.Licenses;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// Builds every query command group for one repository database. All groups share one
    /// configuration object, so they all read the same database with the same connection string.
    /// ConnectionType needs a public parameterless constructor because of the new() constraint.
    /// </summary>
    public class SelectCommandsSet<ConnectionType> : SelectCommandsSetBase where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// For example, SelectCommandsSet&lt;SqlConnection&gt; produces
        /// SearchCommandsBase&lt;SqlConnection&gt;, TablesCommandsBase&lt;SqlConnection&gt; and so
        /// on, so every group is tied to the same connection class. The three arguments go only
        /// into GetConfigurationData and nothing here checks them, so that method decides what
        /// happens with an empty connection string or a null progressInvoker. If it or any group
        /// constructor throws, no set is returned to the caller.
        /// </summary>
        public SelectCommandsSet(DatabaseType databaseType, string connectionString, IProgressInvoker progressInvoker)
        {
            // Built once here and passed to every group below. Creating a separate configuration
            // per group would let the groups drift apart in connection string or progress
            // reporting.
            ConfigurationDataBase config = CommandsSetBase.GetConfigurationData(databaseType, connectionString, progressInvoker);
            // This is set before the groups, but the groups do not read this property: each one
            // takes config as a constructor argument, so moving this line would not change what
            // they receive.
            ConfigurationData = config;

            // Every property declared in SelectCommandsSetBase is assigned in this constructor. A
            // property added to the base must also be assigned here, or it stays null for every
            // caller.
            Search = new SearchCommandsBase<ConnectionType>(config);
            // The assignment order here does not follow the declaration order in the base class,
            // and only completeness matters. A property left out still compiles, so the gap only
            // shows when a caller dereferences it.
            Glossaries = new GlossariesCommandsBase<ConnectionType>(config);
            CustomFields = new CustomFieldsCommandsBase<ConnectionType>(config);
            Documentations = new DocumentationsCommandsBase<ConnectionType>(config);
            Erd = new ErdCommandsBase<ConnectionType>(config);
            Dependencies = new DependenciesCommandsBase<ConnectionType>(config);
            Licenses = new LicensesCommandsBase<ConnectionType>(config);
            Modules = new ModulesCommandsBase<ConnectionType>(config);
            SchemaImportsAndChanges = new SchemaImportsAndChangesCommandsBase<ConnectionType>(config);
            DataProfiling = new DataProfilingCommandsBase<ConnectionType>(config);

            // Procedures and Parameters are built next to each other but are separate groups
            // behind separate interfaces, and each is given config on its own.
            Procedures = new ProceduresCommandsBase<ConnectionType>(config);
            Parameters = new ParametersCommandsBase<ConnectionType>(config);

            Repository = new RepositoryCommandsBase<ConnectionType>(config);

            Columns = new ColumnsCommandsBase<ConnectionType>(config);
            Constraints = new ConstraintsCommandsBase<ConnectionType>(config);
            Relations = new RelationsCommandsBase<ConnectionType>(config);
            Tables = new TablesCommandsBase<ConnectionType>(config);

            Classificator = new ClassificatorCommandsBase<ConnectionType>(config);
            DataProcesses = new DataProcessesCommandsBase<ConnectionType>(config);
            DataFlows = new DataFlowsCommandsBase<ConnectionType>(config);
            ObjectBrowser = new ObjectBrowserCommandsBase<ConnectionType>(config);
            InterfaceTables = new InterfaceTablesCommandsBase<ConnectionType>(config);

            // Each construction here creates a new instance, so two SelectCommandsSet objects
            // never share a group instance, even when built from the same connection string.
            Lookups = new LookupsCommandsBase<ConnectionType>(config);
            Reports = new ReportsCommandsBase<ConnectionType>(config);
            ReportsUsage = new ReportsUsageCommandsBase<ConnectionType>(config);
            Domains = new DomainsCommandsBase<ConnectionType>(config);

            ManualDatabases = new ManualDatabasesCommandsBase<ConnectionType>(config);

            LinkedSources = new LinkedSourcesCommandsBase<ConnectionType>(config);

            // Areas and CustomConnectors are assigned last, although the base class declares Areas
            // near Modules and CustomConnectors just before Lookups.
            Areas = new AreasCommandsBase<ConnectionType>(config);
            CustomConnectors = new CustomConnectorsCommandsBase<ConnectionType>(config);
        }
    }

    /// <summary>
    /// Callers see each command group only through its interface. Setters are protected, so only a
    /// derived constructor can fill or replace the groups.
    /// </summary>
    public abstract class SelectCommandsSetBase
    {
        /// <summary>
        /// The same configuration object that every command group was constructed with.
        /// </summary>
        public Sql.Base.Configuration.ConfigurationDataBase ConfigurationData { get; protected set; }

        /// <summary>
        /// Each property is typed as an interface, while the value assigned to it is a generic
        /// CommandsBase class closed over ConnectionType. Because of this, code that holds
        /// SelectCommandsSetBase needs no generic argument and works the same for any connection
        /// type.
        /// </summary>
        public ICustomFieldsCommands CustomFields { get; protected set; }

        public IDocumentationsCommands Documentations { get; protected set; }

        public IGlossariesCommands Glossaries { get; protected set; }

        public IErdCommands Erd { get; protected set; }

        public IDependenciesCommands Dependencies { get; protected set; }

        public ISearchCommands Search { get; protected set; }

        public ILicensesCommands Licenses { get; protected set; }

        public IModulesCommands Modules { get; protected set; }

        /// <summary>
        /// Until a derived constructor runs, this and every other group property holds null.
        /// SelectCommandsSet assigns all of them in its constructor.
        /// </summary>
        public IAreasCommands Areas { get; protected set; }

        public ISchemaImportsAndChangesCommands SchemaImportsAndChanges { get; protected set; }

        public IDataProfilingCommands DataProfiling { get; protected set; }

        public IProceduresCommands Procedures { get; protected set; }

        public IParametersCommands Parameters { get; protected set; }

        public IRepositoryCommands Repository { get; protected set; }

        public IColumnsCommands Columns { get; protected set; }

        public IConstraintsCommands Constraints { get; protected set; }

        public IRelationsCommands Relations { get; protected set; }

        public ITablesCommands Tables { get; protected set; }

        public IClassificatorCommands Classificator { get; protected set; }

        public IDataProcessesCommands DataProcesses { get; protected set; }

        public IDataFlowsCommands DataFlows { get; protected set; }

        public IObjectBrowserCommands ObjectBrowser { get; protected set; }

        public IInterfaceTablesCommands InterfaceTables { get; protected set; }

        public ICustomConnectorsCommands CustomConnectors { get; protected set; }
        public ILookupsCommands Lookups { get; protected set; }

        public ILinkedSourcesCommands LinkedSources { get; protected set; }

        public IReportsCommands Reports { get; protected set; }

        public IReportsUsageCommands ReportsUsage { get; protected set; }

        public IDomainsCommands Domains { get; protected set; }

        /// <summary>
        /// A group added below needs a matching assignment in SelectCommandsSet's constructor,
        /// built as a CommandsBase&lt;ConnectionType&gt; from the shared config like the others.
        /// </summary>
        public IManualDatabasesCommands ManualDatabases { get; protected set; }
    }
}
