/*
 * Gathers every metadata repository behind one disposable unit of work, together with the shared
 * RepositoryDbContext. Callers reach a repository through its property and then use the unit's own
 * members to save, reject changes, switch the connection string or set a timeout. Save returns an
 * int synchronously, while SaveAsync returns it as a Task and accepts an optional cancellation
 * token. Because the interface extends IDisposable, whoever holds an instance is responsible for
 * disposing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Data.DataAccess.LocalDatabase.Repositories;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.App.Data.MetadataServer
{
    /// <summary>
    /// Every member except DbContext and the five methods at the end is a get-only repository
    /// property, so callers cannot swap repositories through this interface.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Area, AreaLinks and DomainLinks cover areas and the links hung on areas and domains;
        /// Domain itself appears further down.
        /// </summary>
        IAreasRepository Area { get; }
        IAreaLinksRepository AreaLinks { get; }
        IDomainLinksRepository DomainLinks { get; }
        IClassificatorMetaRepository Classificator { get; }
        IColumnsRepository Column { get; }
        ICommunityRepository Community { get; }
        /// <summary>
        /// This type is written with its full namespace, which pins it to the LocalDatabase
        /// repositories namespace rather than the MetadataServer one; both namespaces are imported
        /// above.
        /// </summary>
        Brivitro.Data.DataAccess.LocalDatabase.Repositories.IConfigurationRepository Configuration { get; }
        IConstraintDB Constraint { get; }
        IConstraintColumnDB ConstraintColumn { get; }
        ICustomConnectorDB CustomConnector { get; }
        /// <summary>
        /// Unlike its neighbours, CustomField is typed as the concrete CustomFieldDB class, not as
        /// an interface.
        /// </summary>
        CustomFieldDB CustomField { get; }
        IDatabaseRepository Database { get; }
        /// <summary>
        /// DataFlowsDB and DataFlows are two separate members with different types, IDataFlowsDB
        /// and IDataFlowsRepository, both about data flows.
        /// </summary>
        IDataFlowsDB DataFlowsDB { get; }
        IDataFlowsRepository DataFlows { get; }
        IDataProcessesDB DataProcess { get; }
        /// <summary>
        /// ColumnValues, ColumnProfile, TablesStats, ColumnsProfilingHistory and BasicStatistics
        /// together cover profiling data and statistics for columns and tables.
        /// </summary>
        IColumnValuesRepository ColumnValues { get; }
        IColumnProfileRepository ColumnProfile { get; }
        ITablesStatsRepository TablesStats { get; }
        IColumnsProfilingHistoryRepository ColumnsProfilingHistory { get; }
        IBasicStatisticsDB BasicStatistics { get; }
        IDataTypesRepository DataTypes { get; }
        IDependenciesDB Dependency { get; }
        IDocumentationProgressRepository DocumentationProgress { get; }
        IDomainRepository Domain { get; }
        /// <summary>
        /// ErdLink, ErdNode and ErdPostIt, with ErdNodeColumn below, expose the parts of an ERD
        /// diagram.
        /// </summary>
        IErdLinkRepository ErdLink { get; }
        IErdNodeRepository ErdNode { get; }
        IErdPostItRepository ErdPostIt { get; }
        /// <summary>
        /// Glossary, GlossaryMappings and GlossaryTermTypes sit next to Term and TermRelationship
        /// further down.
        /// </summary>
        IGlossaryRepository Glossary { get; }
        IGlossaryMappingsRepository GlossaryMappings { get; }
        IGlossaryTermTypesRepository GlossaryTermTypes { get; }
        /// <summary>
        /// Each history repository has a Tmp counterpart, such as TmpChangesHistory and
        /// TmpImportTriggers, kept as a separate property.
        /// </summary>
        IChangesHistoryRepository ChangesHistory { get; }
        ITmpChangesHistoryRepository TmpChangesHistory { get; }
        IHistoryChangesColumnsRepository HistoryChangesColumns { get; }
        ITmpImportTriggersRepository TmpImportTriggers { get; }
        IIgnoredObjectsRepository IgnoredObjects { get; }
        IImportTablesDB ImportTables { get; }
        IInterfaceTablesDB InterfaceTables { get; }
        /// <summary>
        /// Types prefixed with Repositories. resolve against the enclosing
        /// Brivitro.App.Data.MetadataServer namespace. This group gives one repository per
        /// interface-table import kind: tables, columns, triggers, key columns, foreign key
        /// columns, procedures, parameters, reports, linked sources and data lineage.
        /// </summary>
        Repositories.InterfaceTables.IInterfaceTablesImportTablesDB InterfaceTablesImportTables { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportColumnsDB InterfaceTablesImportColumns { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportTriggersDB InterfaceTablesImportTriggers { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportTablesKeysColumnsDB InterfaceTablesImportTablesKeysColumns { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportTablesForeignKeysColumnsDB InterfaceTablesImportTablesForeignKeysColumns { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportProceduresDB InterfaceTablesImportProcedures { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportParametersDB InterfaceTablesImportParameters { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportReportsDB InterfaceTablesImportReports { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportLinkedSourcesDB InterfaceTablesImportLinkedSources { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportDataLineageDB InterfaceTablesImportDataLineage { get; }
        Repositories.InterfaceTables.IInterfaceTablesImportDataLineageProcessesDB InterfaceTablesImportDataLineageProcesses { get; }
        ILinkedSourcesDB LinkedSources { get; }
        ILookupsDB Lookups { get; }
        ILookupValuesRepository LookupValues { get; }
        IManualDatabaseRepository ManualDatabase { get; }
        IModulesDB Module { get; }
        IErdNodeColumnRepository ErdNodeColumn { get; }
        /// <summary>
        /// Notification and NotificationText are separate repositories;
        /// UserNotificationsConfiguration further down holds per-user settings.
        /// </summary>
        INotificationsRepository Notification { get; }
        INotificationTextsRepository NotificationText { get; }
        IObjectBrowserDB ObjectBrowser { get; }
        IParameterDB Parameter { get; }
        IPermissionsRepository Permissions { get; }
        IProcedureDB Procedure { get; }
        IRelationsDB Relation { get; }
        IRelationColumnDB RelationColumns { get; }
        IReportDB Report { get; }
        /// <summary>
        /// The two report-usage repositories, one for metrics and one for viewers, live in the
        /// Repositories.ReportsUsage namespace.
        /// </summary>
        Repositories.ReportsUsage.IReportsUsageMetricsDB ReportsUsageMetrics { get; }
        Repositories.ReportsUsage.IReportsViewersDB ReportsViewers { get; }
        ISchemaImportsAndChangesDB SchemaImportsAndChanges { get; }
        ISessionsRepository Sessions { get; }
        ITableDB Table { get; }
        ITermRepository Term { get; }
        ITermRelationshipRepository TermRelationship { get; }
        ITriggersRepository Triggers { get; }
        ITriggersChangesRepository TriggersChanges { get; }
        IUserConnectionsRepository UserConnections { get; }
        Repositories.StewardHub.IStewardHubRepository StewardHub { get; }
        IVersionRepository Version { get; }
        IDatabaseUpdateLogRepository DatabaseUpdateLog { get; }
        Repositories.Scheduler.ISchedulerJobsRepository SchedulerJobs { get; }
        IConfigurationAiEnginesRepository ConfigurationAiEngines { get; }
        IKeywordsRepository Keywords { get; }
        /// <summary>
        /// SchemaUpdates, with its parsing-step and lineage-step repositories, covers the stages of
        /// a schema update.
        /// </summary>
        ISchemaUpdatesRepository SchemaUpdates { get; }
        ISchemaUpdateParsingStepsRepository SchemaUpdateParsingSteps { get; }
        ISchemaUpdateLineageStepsRepository SchemaUpdateLineageSteps { get; }
        ILicensesRepository License { get; }
        IUserNotificationsConfigurationRepository UserNotificationsConfiguration { get; }
        /// <summary>
        /// The workflow group covers workflows, their statuses, category types and status history.
        /// </summary>
        IWorkflowRepository Workflow { get; }
        IWorkflowStatusRepository WorkflowStatus { get; }
        IWorkflowCategoryTypesRepository WorkflowCategoryTypes { get; }
        IWorkflowStatusHistoryRepository WorkflowStatusHistory { get; }
        ILookupsValuesCountRepository LookupsValuesCount { get; }
        ICustomFieldsValuesRepository CustomFieldsValues { get; }
        IDataColumnsFlowsRepository DataColumnsFlows { get; }
        ITableStatsDB TableStats { get; }
        /// <summary>
        /// The data quality group exposes rule definitions, rule instances, rule runs and failed
        /// rows.
        /// </summary>
        IDataQualityRuleDefinitionsRepository DataQualityRuleDefinitions { get; }
        IDataQualityRuleInstancesRepository DataQualityRuleInstances { get; }
        IDataQualityRuleRunsRepository DataQualityRuleRuns { get; }
        IDataQualityFailedRowsRepository DataQualityFailedRows { get; }
        IOpenLineageEventsRepository OpenLineageEvents {get;}
        /// <summary>
        /// Exposes the shared RepositoryDbContext directly, next to the repositories.
        /// </summary>
        RepositoryDbContext DbContext { get; }

        /// <summary>
        /// Takes a new connection string and reports the outcome as a bool.
        /// </summary>
        bool ChangeConnection(string connectionString);
        int Save();
        Task<int> SaveAsync(CancellationToken cancellationToken = default);
        void RejectChanges();
        /// <summary>
        /// Takes the timeout as a plain int with no stated unit.
        /// </summary>
        void SetTimeout(int timeout);
    }
}
