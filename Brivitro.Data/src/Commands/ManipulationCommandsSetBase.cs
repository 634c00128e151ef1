/*
 * Holds one command object for each manipulation area, such as tables, columns, glossaries and
 * reports, together with the configuration data they share. The class has no constructor or logic.
 * Each property stays null until a subclass assigns it, so callers get whatever the concrete set
 * filled in. Callers reach an area through its property and call the interface it returns.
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
using Brivitro.Data.Sql.Base.Commands.Manipulation.ImportTables;
using Brivitro.Data.Sql.Base.Configuration;

namespace Brivitro.Data.Commands
{
    public class ManipulationCommandsSetBase
    {
        /// <summary>
        /// Connection and configuration settings kept beside the commands; like the others, only a
        /// subclass can assign it.
        /// </summary>
        public ConfigurationDataBase ConfigurationData { get; protected set; }
        public ICustomFieldsCommands CustomFields { get; protected set; }
        public IDocumentationsCommands Documentations { get; protected set; }
        public IGlossariesCommands Glossaries { get; protected set; }
        public IErdCommands Erd { get; protected set; }
        public IDependenciesCommands Dependencies { get; protected set; }
        /// <summary>
        /// The areas, tables, columns, relations and constraints groups cover object structure;
        /// each is assigned separately, so one can be set while another is still null.
        /// </summary>
        public IAreasCommands Areas { get; protected set; }
        public ITablesCommands Tables { get; protected set; }
        public IColumnsCommands Columns { get; protected set; }
        public IRelationsCommands Relations { get; protected set; }
        public IConstraintsCommands Constraints { get; protected set; }
        /// <summary>
        /// Procedures and their parameters are separate groups; a subclass that supports procedures
        /// would need to set both for callers that use either.
        /// </summary>
        public IProceduresCommands Procedures { get; protected set; }
        public IParametersCommands Parameters { get; protected set; }
        public IObjectsCommands Objects { get; protected set; }
        /// <summary>
        /// Schema import and change tracking, profiling and basic statistics are kept as
        /// independent groups behind their own interfaces.
        /// </summary>
        public ISchemaImportsAndChangesCommands SchemaImportsAndChanges { get; protected set; }
        public IDataProfilingCommands DataProfiling { get; protected set; }
        public IBasicStatisticsCommands BasicStatistics { get; protected set; }
        public INotificationsCommands Notifications { get; protected set; }
        public IClassificatorCommands Classificator { get; protected set; }
        public ICustomConnectorsCommands CustomConnectors { get; protected set; }
        public IDataProcessesCommands DataProcesses { get; protected set; }
        public IDataFlowsCommands DataFlows { get; protected set; }
        public IInterfaceTablesCommands InterfaceTables { get; protected set; }
        public ILookupsCommands Lookups { get; protected set; }
        public ILinkedSourcesCommands LinkedSources { get; protected set; }
        /// <summary>
        /// Reports is the only property here with a public setter, so code outside subclasses can
        /// replace it after construction.
        /// </summary>
        public IReportsCommands Reports { get; set; }
        public IReportsUsageCommands ReportsUsage { get; protected set; }
        public IDomainsCommands Domains { get; protected set; }
        public IManualDatabasesCommands ManualDatabases { get; protected set; }
        /// <summary>
        /// ImportTables is typed with a base interface from the Sql.Base command namespace, not one
        /// of the Manipulation interface namespaces the other properties use.
        /// </summary>
        public IImportTablesCommandBase ImportTables { get; protected set; }
    }
}
