/*
 * Builds every manipulation command group for one connection class around a single configuration
 * object. The configuration is resolved once from the database type, connection string and
 * progress invoker, kept in ConfigurationData, and then passed to each group's constructor. Each
 * group is generic over the same ConnectionType, so all of them target one kind of DbConnection.
 * Only the database type decides whether that configuration is a SQL Server one or null. Nothing
 * in this constructor reacts to the null case.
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
using System.Data.Common;

namespace Brivitro.Data.Commands
{
    /// <summary>
    /// The constraint requires ConnectionType to derive from DbConnection and to have a public
    /// parameterless constructor. The same type argument is forwarded unchanged to every command
    /// group below.
    /// </summary>
    public class ManipulationCommandsSet<ConnectionType> : ManipulationCommandsSetBase
        where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Every command group shares the one configuration built here.
        /// </summary>
        public ManipulationCommandsSet(DatabaseType databaseType, string connectionString, IProgressInvoker progressInvoker)
        {
            // For SqlServer, AzureSQLDatabase, AzureSQLDataWarehouse and MsFabricDataWarehouse
            // this yields a SQL Server ConfigurationData carrying the connection string, the
            // current timeout and the progress invoker. For any other type the result is null,
            // which is stored and passed on without a check.
            ConfigurationDataBase configurationData = CommandsSetBase.GetConfigurationData(databaseType, connectionString, progressInvoker);
            // Holding the same reference the groups receive means that reading ConfigurationData
            // later returns the very object every group was constructed with, not a copy built
            // separately.
            this.ConfigurationData = configurationData;
            // Each group constructor is given only the configuration and never another group. As a
            // result, none of these assignments hands one group a reference to another.
            Documentations = new DocumentationsCommandsBase<ConnectionType>(configurationData);
            Areas = new AreasCommandsBase<ConnectionType>(configurationData);
            CustomFields = new CustomFieldsCommandsBase<ConnectionType>(configurationData);
            Tables = new TablesCommandsBase<ConnectionType>(configurationData);
            Procedures = new ProceduresCommandsBase<ConnectionType>(configurationData);
            Glossaries = new GlossariesCommandsBase<ConnectionType>(configurationData);
            Erd = new ErdCommandsBase<ConnectionType>(configurationData);
            Dependencies = new DependenciesCommandsBase<ConnectionType>(configurationData);
            Relations = new RelationsCommandsBase<ConnectionType>(configurationData);
            Constraints = new ConstraintsCommandsBase<ConnectionType>(configurationData);
            Columns = new ColumnsCommandsBase<ConnectionType>(configurationData);
            Parameters = new ParametersCommandsBase<ConnectionType>(configurationData);
            Objects = new ObjectsCommandsBase<ConnectionType>(configurationData);
            SchemaImportsAndChanges = new SchemaImportsAndChangesCommandsBase<ConnectionType>(configurationData);
            DataProfiling = new DataProfilingCommandsBase<ConnectionType>(configurationData);
            BasicStatistics = new BasicStatisticsCommandsBase<ConnectionType>(configurationData);
            Classificator = new ClassificatorCommandsBase<ConnectionType>(configurationData);
            // Fully qualified names are needed here because the same type names exist in more than
            // one of the imported namespaces.
            DataProcesses = new Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage.DataProcessesCommandsBase<ConnectionType>(configurationData);
            DataFlows = new Brivitro.Data.Sql.Base.Commands.Manipulation.DataLineage.DataFlowsCommandsBase<ConnectionType>(configurationData);
            // The partial name Sql.Base... resolves relative to the enclosing namespaces, so
            // inside Brivitro.Data.Commands it names
            // Brivitro.Data.Sql.Base.Commands.Manipulation.InterfaceTables.
            InterfaceTables = new Sql.Base.Commands.Manipulation.InterfaceTables.InterfaceTablesCommandsBase<ConnectionType>(configurationData);
            Lookups = new LookupsCommandsBase<ConnectionType>(configurationData);
            // The qualified path shows that this class lives in the Lookups namespace of the SQL
            // command layer. It does not come from a LinkedSources namespace, even though the
            // interface side imports one.
            LinkedSources = new Sql.Base.Commands.Manipulation.Lookups.LinkedSourcesCommandsBase<ConnectionType>(configurationData);
            Reports = new ReportsCommandsBase<ConnectionType>(configurationData);
            // Qualified the same relative way as InterfaceTables, so the type comes from the
            // ReportsUsage namespace of the SQL command layer.
            ReportsUsage = new Sql.Base.Commands.Manipulation.ReportsUsage.ReportsUsageCommandsBase<ConnectionType>(configurationData);
            Domains = new DomainsCommandsBase<ConnectionType>(configurationData);
            ManualDatabases = new ManualDatabasesCommandsBase<ConnectionType>(configurationData);
            // The class name here is ImportTablesCommandBase, with singular Command, unlike the
            // other groups' names.
            ImportTables = new ImportTablesCommandBase<ConnectionType>(configurationData);
            // After this last assignment every group property set in this constructor refers to an
            // object sharing the one configuration.
            CustomConnectors = new CustomConnectorsCommandsBase<ConnectionType>(configurationData);
        }
    }
}
