/*
 * Defines the Entity Framework Core context that exposes the repository's entities as queryable,
 * change-tracked sets and builds the model behind them. A caller either passes DbContextOptions
 * through the options constructor or uses the parameterless one, which leaves provider setup to an
 * OnConfiguring override. When EF Core first needs the model for this context type, it calls
 * OnModelCreating and caches the result. That method applies the shared entity configuration, then
 * the desktop hook, then the portal hook, always in that order. Each DbSet property adds one
 * entity type to the model and is the starting point for LINQ queries and for Add, Update and
 * Remove calls that SaveChanges later writes.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context
{
    public partial class RepositoryDbContext : DbContext
    {
        /// <summary>
        /// Calls the base constructor with no options, so no provider or connection is set here; EF
        /// Core throws on first query or save unless an OnConfiguring override configures one.
        /// </summary>
        public RepositoryDbContext()
        {
        }

        /// <summary>
        /// The options are typed to this context, so options built for a different DbContext type
        /// do not compile here; the base class stores them and uses them to pick the provider,
        /// connection and other settings.
        /// </summary>
        public RepositoryDbContext(DbContextOptions<RepositoryDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Adds the desktop and portal query-result mappings of the other part of this class to the
        /// model.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Runs before both partial hooks so the shared configuration is already in place when
            // they run; fluent API calls made later for the same entity or property replace
            // earlier ones, so the hooks can refine or override what this applies. EF Core calls
            // this method once per context type and reuses the cached model, so changes here take
            // effect only for a newly built model, not per instance.
            Configurations.RepositoryEntitiesConfiguration.Configure(modelBuilder);
            // The desktop hook runs before the portal hook; if both set the same property of the
            // same entity, the portal setting is the one that sticks, so swapping these two calls
            // can change the resulting model.
            OnModelCreatingPartialDesktop(modelBuilder);
            OnModelCreatingPartialPortal(modelBuilder);
        }

        /// <summary>
        /// EF Core finds these DbSet properties by reflection, adds each element type to the model
        /// and assigns a set to every property when the context is constructed, so they are not
        /// null even though nothing here assigns them. They are virtual so a derived class or a
        /// test double can override them; the declaration order has no effect on the model.
        /// </summary>
        public virtual DbSet<AggregatedCounter> AggregatedCounter { get; set; }
        public virtual DbSet<AreaLinks> AreaLinks { get; set; }
        public virtual DbSet<Areas> Areas { get; set; }
        public virtual DbSet<BadgeLinks> BadgeLinks { get; set; }
        public virtual DbSet<Badges> Badges { get; set; }
        public virtual DbSet<Bookmarks> Bookmarks { get; set; }
        /// <summary>
        /// The Cache sets are plain entity sets like the rest; nothing in this class fills or
        /// refreshes them, so their contents depend entirely on the code or database logic that
        /// writes to them.
        /// </summary>
        public virtual DbSet<CacheAreaAncestors> CacheAreaAncestors { get; set; }
        public virtual DbSet<CacheDataFlows> CacheDataFlows { get; set; }
        public virtual DbSet<CachePermissionsAreas> CachePermissionsAreas { get; set; }
        public virtual DbSet<CachePermissionsAreasFull> CachePermissionsAreasFull { get; set; }
        public virtual DbSet<CachePermissionsDatabases> CachePermissionsDatabases { get; set; }
        public virtual DbSet<CachePermissionsDatabasesFull> CachePermissionsDatabasesFull { get; set; }
        public virtual DbSet<CachePermissionsDomains> CachePermissionsDomains { get; set; }
        public virtual DbSet<CachePermissionsDomainsFull> CachePermissionsDomainsFull { get; set; }
        public virtual DbSet<CachePermissionsRepository> CachePermissionsRepository { get; set; }
        public virtual DbSet<CachePermissionsRepositoryFull> CachePermissionsRepositoryFull { get; set; }
        public virtual DbSet<ChangesHistory> ChangesHistory { get; set; }
        public virtual DbSet<ClassificatorMasks> ClassificatorMasks { get; set; }
        public virtual DbSet<ClassificatorRules> ClassificatorRules { get; set; }
        public virtual DbSet<Classificators> Classificators { get; set; }
        public virtual DbSet<ColumnProfile> ColumnProfile { get; set; }
        public virtual DbSet<ColumnValues> ColumnValues { get; set; }
        public virtual DbSet<Columns> Columns { get; set; }
        public virtual DbSet<ColumnsChanges> ColumnsChanges { get; set; }
        public virtual DbSet<ColumnsProfilingHistory> ColumnsProfilingHistory { get; set; }
        /// <summary>
        /// This property is named Configuration while the class applied in OnModelCreating lives in
        /// the Configurations namespace; the two names differ by one letter and refer to different
        /// things.
        /// </summary>
        public virtual DbSet<Configuration> Configuration { get; set; }
        public virtual DbSet<ConfigurationAiEngines> ConfigurationAiEngines { get; set; }
        public virtual DbSet<Connectors> Connectors { get; set; }
        public virtual DbSet<Counter> Counter { get; set; }
        public virtual DbSet<CustomConnectors> CustomConnectors { get; set; }
        public virtual DbSet<CustomFieldClasses> CustomFieldClasses { get; set; }
        public virtual DbSet<CustomFields> CustomFields { get; set; }
        public virtual DbSet<CustomFieldsValues> CustomFieldsValues { get; set; }
        public virtual DbSet<Dashboards> Dashboards { get; set; }
        public virtual DbSet<DashboardsDashboardsDatasetsParameters> DashboardsDashboardsDatasetsParameters { get; set; }
        public virtual DbSet<DashboardsDatasets> DashboardsDatasets { get; set; }
        public virtual DbSet<DashboardsDatasetsParameters> DashboardsDatasetsParameters { get; set; }
        public virtual DbSet<DashboardsDatasetsVisualizations> DashboardsDatasetsVisualizations { get; set; }
        public virtual DbSet<DashboardsParameters> DashboardsParameters { get; set; }
        public virtual DbSet<DashboardsTabs> DashboardsTabs { get; set; }
        public virtual DbSet<DashboardsWidgets> DashboardsWidgets { get; set; }
        public virtual DbSet<DataColumnsFlows> DataColumnsFlows { get; set; }
        public virtual DbSet<DataFlows> DataFlows { get; set; }
        /// <summary>
        /// Sets whose names end in V are declared the same way as the others; whether an entity has
        /// a key, is read only or maps to a table or view comes from the model configuration, not
        /// from this declaration.
        /// </summary>
        public virtual DbSet<DataFlowsV> DataFlowsV { get; set; }
        public virtual DbSet<DataObjectsV> DataObjectsV { get; set; }
        public virtual DbSet<DataProcesses> DataProcesses { get; set; }
        public virtual DbSet<DataProcessesV> DataProcessesV { get; set; }
        public virtual DbSet<DatabaseUpdateLog> DatabaseUpdateLog { get; set; }
        public virtual DbSet<Databases> Databases { get; set; }
        public virtual DbSet<Datatypes> Datatypes { get; set; }
        public virtual DbSet<Dependencies> Dependencies { get; set; }
        public virtual DbSet<DependenciesDescriptions> DependenciesDescriptions { get; set; }
        public virtual DbSet<DocumentationCustomFields> DocumentationCustomFields { get; set; }
        public virtual DbSet<DomainLinks> DomainLinks { get; set; }
        public virtual DbSet<Domains> Domains { get; set; }
        public virtual DbSet<DqFailedRows> DqFailedRows { get; set; }
        public virtual DbSet<DqRuleDefinitions> DqRuleDefinitions { get; set; }
        public virtual DbSet<DqRuleInstances> DqRuleInstances { get; set; }
        public virtual DbSet<DqRuleRuns> DqRuleRuns { get; set; }
        public virtual DbSet<DwhAssetsSchemaChanges> DwhAssetsSchemaChanges { get; set; }
        /// <summary>
        /// The Dwh sets cover assets, databases, tables, columns, rule instances and a series of
        /// date-level sets (dates, weeks, months, quarters, years); relationships among them, if
        /// any, are defined in the model configuration rather than here.
        /// </summary>
        public virtual DbSet<DwhCatalogAssets> DwhCatalogAssets { get; set; }
        public virtual DbSet<DwhColumns> DwhColumns { get; set; }
        public virtual DbSet<DwhDatabases> DwhDatabases { get; set; }
        public virtual DbSet<DwhDatabasesDaily> DwhDatabasesDaily { get; set; }
        public virtual DbSet<DwhDatabasesTypesDaily> DwhDatabasesTypesDaily { get; set; }
        public virtual DbSet<DwhDatabasesUpdates> DwhDatabasesUpdates { get; set; }
        public virtual DbSet<DwhDatabasesUpdatesSteps> DwhDatabasesUpdatesSteps { get; set; }
        public virtual DbSet<DwhDates> DwhDates { get; set; }
        public virtual DbSet<DwhDomainAssets> DwhDomainAssets { get; set; }
        public virtual DbSet<DwhDqRuleInstances> DwhDqRuleInstances { get; set; }
        public virtual DbSet<DwhDqRuleInstancesDaily> DwhDqRuleInstancesDaily { get; set; }
        public virtual DbSet<DwhMonths> DwhMonths { get; set; }
        public virtual DbSet<DwhQuarters> DwhQuarters { get; set; }
        public virtual DbSet<DwhTables> DwhTables { get; set; }
        public virtual DbSet<DwhUserSessionsV> DwhUserSessionsV { get; set; }
        public virtual DbSet<DwhWeeks> DwhWeeks { get; set; }
        public virtual DbSet<DwhYears> DwhYears { get; set; }
        public virtual DbSet<ErdLinks> ErdLinks { get; set; }
        public virtual DbSet<ErdNodes> ErdNodes { get; set; }
        public virtual DbSet<ErdNodesColumns> ErdNodesColumns { get; set; }
        public virtual DbSet<ErdPostIts> ErdPostIts { get; set; }
        public virtual DbSet<ExplorerKeywords> ExplorerKeywords { get; set; }
        public virtual DbSet<ExplorerNames> ExplorerNames { get; set; }
        public virtual DbSet<Feedback> Feedback { get; set; }
        public virtual DbSet<FeedbackComments> FeedbackComments { get; set; }
        public virtual DbSet<FeedbackLinks> FeedbackLinks { get; set; }
        public virtual DbSet<Following> Following { get; set; }
        public virtual DbSet<GlossaryMappings> GlossaryMappings { get; set; }
        public virtual DbSet<GlossaryTermRelationshipTypes> GlossaryTermRelationshipTypes { get; set; }
        public virtual DbSet<GlossaryTermRelationships> GlossaryTermRelationships { get; set; }
        public virtual DbSet<GlossaryTermTypes> GlossaryTermTypes { get; set; }
        public virtual DbSet<GlossaryTerms> GlossaryTerms { get; set; }
        /// <summary>
        /// Hash and List are the model classes of these names; List does not clash with the generic
        /// List&lt;T&gt; because the two differ in type-parameter count.
        /// </summary>
        public virtual DbSet<Hash> Hash { get; set; }
        public virtual DbSet<HistoryChangesColumns> HistoryChangesColumns { get; set; }
        public virtual DbSet<IgnoredObjects> IgnoredObjects { get; set; }
        public virtual DbSet<ImportColumns> ImportColumns { get; set; }
        public virtual DbSet<ImportDataLineage> ImportDataLineage { get; set; }
        public virtual DbSet<ImportDataLineageProcesses> ImportDataLineageProcesses { get; set; }
        public virtual DbSet<ImportErrors> ImportErrors { get; set; }
        public virtual DbSet<ImportLinkedSources> ImportLinkedSources { get; set; }
        public virtual DbSet<ImportParameters> ImportParameters { get; set; }
        public virtual DbSet<ImportProcedures> ImportProcedures { get; set; }
        public virtual DbSet<ImportReports> ImportReports { get; set; }
        public virtual DbSet<ImportTables> ImportTables { get; set; }
        public virtual DbSet<ImportTablesForeignKeysColumns> ImportTablesForeignKeysColumns { get; set; }
        public virtual DbSet<ImportTablesKeysColumns> ImportTablesKeysColumns { get; set; }
        public virtual DbSet<ImportTriggers> ImportTriggers { get; set; }
        public virtual DbSet<Job> Job { get; set; }
        public virtual DbSet<JobParameter> JobParameter { get; set; }
        public virtual DbSet<JobQueue> JobQueue { get; set; }
        public virtual DbSet<Licenses> Licenses { get; set; }
        public virtual DbSet<LinkedSources> LinkedSources { get; set; }
        public virtual DbSet<List> List { get; set; }
        public virtual DbSet<LoginAccessCodes> LoginAccessCodes { get; set; }
        public virtual DbSet<Lookups> Lookups { get; set; }
        public virtual DbSet<LookupsValues> LookupsValues { get; set; }
        public virtual DbSet<LookupsValuesCount> LookupsValuesCount { get; set; }
        public virtual DbSet<MergeParentDictionary> MergeParentDictionary { get; set; }
        public virtual DbSet<Modules> Modules { get; set; }
        public virtual DbSet<NotificationTexts> NotificationTexts { get; set; }
        public virtual DbSet<Notifications> Notifications { get; set; }
        public virtual DbSet<ObjectKeywords> ObjectKeywords { get; set; }

        public virtual DbSet<OpenLineageEvents> OpenLineageEvents { get; set; }
        public virtual DbSet<Parameters> Parameters { get; set; }
        public virtual DbSet<ParametersChanges> ParametersChanges { get; set; }
        public virtual DbSet<Permissions> Permissions { get; set; }
        /// <summary>
        /// Each kind of object in this block has a FullV set next to a V set; both are queried
        /// independently, and nothing in this class keeps the pair consistent.
        /// </summary>
        public virtual DbSet<PermissionsAreasFullV> PermissionsAreasFullV { get; set; }
        public virtual DbSet<PermissionsAreasV> PermissionsAreasV { get; set; }
        public virtual DbSet<PermissionsColumnsFullV> PermissionsColumnsFullV { get; set; }
        public virtual DbSet<PermissionsColumnsV> PermissionsColumnsV { get; set; }
        public virtual DbSet<PermissionsDatabasesFullV> PermissionsDatabasesFullV { get; set; }
        public virtual DbSet<PermissionsDatabasesV> PermissionsDatabasesV { get; set; }
        public virtual DbSet<PermissionsLookupsFullV> PermissionsLookupsFullV { get; set; }
        public virtual DbSet<PermissionsLookupsV> PermissionsLookupsV { get; set; }
        public virtual DbSet<PermissionsProceduresFullV> PermissionsProceduresFullV { get; set; }
        public virtual DbSet<PermissionsProceduresV> PermissionsProceduresV { get; set; }
        public virtual DbSet<PermissionsReportColumnsFullV> PermissionsReportColumnsFullV { get; set; }
        public virtual DbSet<PermissionsReportColumnsV> PermissionsReportColumnsV { get; set; }
        public virtual DbSet<PermissionsReportsFullV> PermissionsReportsFullV { get; set; }
        public virtual DbSet<PermissionsReportsV> PermissionsReportsV { get; set; }
        public virtual DbSet<PermissionsTablesFullV> PermissionsTablesFullV { get; set; }
        public virtual DbSet<PermissionsTablesV> PermissionsTablesV { get; set; }
        public virtual DbSet<PermissionsTermsFullV> PermissionsTermsFullV { get; set; }
        public virtual DbSet<PermissionsTermsV> PermissionsTermsV { get; set; }
        public virtual DbSet<PortalActivityLogs> PortalActivityLogs { get; set; }
        public virtual DbSet<Procedures> Procedures { get; set; }
        public virtual DbSet<ProceduresChanges> ProceduresChanges { get; set; }
        public virtual DbSet<ProceduresModules> ProceduresModules { get; set; }
        public virtual DbSet<Reports> Reports { get; set; }
        public virtual DbSet<ReportsChanges> ReportsChanges { get; set; }
        public virtual DbSet<ReportsUsageMetrics> ReportsUsageMetrics { get; set; }
        public virtual DbSet<ReportsViewers> ReportsViewers { get; set; }
        public virtual DbSet<RoleActions> RoleActions { get; set; }
        public virtual DbSet<Roles> Roles { get; set; }
        public virtual DbSet<Schema> Schema { get; set; }
        public virtual DbSet<SchemaUpdateLineageSteps> SchemaUpdateLineageSteps { get; set; }
        public virtual DbSet<SchemaUpdateParsingSteps> SchemaUpdateParsingSteps { get; set; }
        public virtual DbSet<SchemaUpdateSteps> SchemaUpdateSteps { get; set; }
        public virtual DbSet<SchemaUpdates> SchemaUpdates { get; set; }
        public virtual DbSet<Server> Server { get; set; }

        public virtual DbSet<Sessions> Sessions { get; set; }
        public virtual DbSet<State> State { get; set; }
        /// <summary>
        /// Every Suggestions set here has a matching Details set; saving a suggestion does not by
        /// itself create or remove its details rows unless the model configuration defines a
        /// relationship with that behavior.
        /// </summary>
        public virtual DbSet<SuggestionsDqColumnRules> SuggestionsDqColumnRules { get; set; }
        public virtual DbSet<SuggestionsDqColumnRulesDetails> SuggestionsDqColumnRulesDetails { get; set; }
        public virtual DbSet<SuggestionsGlossaryTerms> SuggestionsGlossaryTerms { get; set; }
        public virtual DbSet<SuggestionsGlossaryTermsDetails> SuggestionsGlossaryTermsDetails { get; set; }
        public virtual DbSet<SuggestionsLookups> SuggestionsLookups { get; set; }
        public virtual DbSet<SuggestionsLookupsColumnLinks> SuggestionsLookupsColumnLinks { get; set; }
        public virtual DbSet<SuggestionsLookupsColumnLinksDetails> SuggestionsLookupsColumnLinksDetails { get; set; }
        public virtual DbSet<SuggestionsLookupsDetails> SuggestionsLookupsDetails { get; set; }
        public virtual DbSet<SuggestionsLookupsTermLinks> SuggestionsLookupsTermLinks { get; set; }
        public virtual DbSet<SuggestionsLookupsTermLinksDetails> SuggestionsLookupsTermLinksDetails { get; set; }
        public virtual DbSet<SuggestionsPrimaryKeys> SuggestionsPrimaryKeys { get; set; }
        public virtual DbSet<SuggestionsPrimaryKeysDetails> SuggestionsPrimaryKeysDetails { get; set; }
        public virtual DbSet<SysTables> SysTables { get; set; }
        public virtual DbSet<SystemEvents> SystemEvents { get; set; }
        public virtual DbSet<Tables> Tables { get; set; }
        public virtual DbSet<TablesChanges> TablesChanges { get; set; }
        public virtual DbSet<TablesModules> TablesModules { get; set; }
        public virtual DbSet<TablesRelations> TablesRelations { get; set; }
        public virtual DbSet<TablesRelationsChanges> TablesRelationsChanges { get; set; }
        public virtual DbSet<TablesRelationsColumns> TablesRelationsColumns { get; set; }
        public virtual DbSet<TablesStats> TablesStats { get; set; }
        /// <summary>
        /// The Tmp sets track entities like any other set, so rows added here are written by
        /// SaveChanges and remain until some other code removes them.
        /// </summary>
        public virtual DbSet<TmpChangesHistory> TmpChangesHistory { get; set; }
        public virtual DbSet<TmpImportColumns> TmpImportColumns { get; set; }
        public virtual DbSet<TmpImportDependencies> TmpImportDependencies { get; set; }
        public virtual DbSet<TmpImportParameters> TmpImportParameters { get; set; }
        public virtual DbSet<TmpImportProcedures> TmpImportProcedures { get; set; }
        public virtual DbSet<TmpImportRelations> TmpImportRelations { get; set; }
        public virtual DbSet<TmpImportRelationsColumns> TmpImportRelationsColumns { get; set; }
        public virtual DbSet<TmpImportReports> TmpImportReports { get; set; }
        public virtual DbSet<TmpImportTables> TmpImportTables { get; set; }
        public virtual DbSet<TmpImportTriggers> TmpImportTriggers { get; set; }
        public virtual DbSet<TmpImportUniqueConstraints> TmpImportUniqueConstraints { get; set; }
        public virtual DbSet<TmpImportUniqueConstraintsColumns> TmpImportUniqueConstraintsColumns { get; set; }
        public virtual DbSet<TmpStagingImportRelationsColumns> TmpStagingImportRelationsColumns { get; set; }
        public virtual DbSet<TmpStagingImportRelationsTables> TmpStagingImportRelationsTables { get; set; }
        public virtual DbSet<Triggers> Triggers { get; set; }
        public virtual DbSet<TriggersChanges> TriggersChanges { get; set; }
        public virtual DbSet<UniqueConstraints> UniqueConstraints { get; set; }
        public virtual DbSet<UniqueConstraintsChanges> UniqueConstraintsChanges { get; set; }
        public virtual DbSet<UniqueConstraintsColumns> UniqueConstraintsColumns { get; set; }
        public virtual DbSet<UniqueConstraintsColumnsChanges> UniqueConstraintsColumnsChanges { get; set; }
        public virtual DbSet<UserConnections> UserConnections { get; set; }
        public virtual DbSet<UserDetails> UserDetails { get; set; }
        public virtual DbSet<UserGroups> UserGroups { get; set; }
        /// <summary>
        /// Unlike most sets, the property name here differs from the entity type name; unless the
        /// configuration names the table explicitly, EF Core uses the DbSet property name as the
        /// table name, so renaming this property can change which table is read and written.
        /// </summary>
        public virtual DbSet<UserNotificationsConfiguration> UserNotificationsConfigurations { get; set; }
        public virtual DbSet<UsersUserGroups> UsersUserGroups { get; set; }
        /// <summary>
        /// Qualified with the Models namespace so the element type resolves to the model class
        /// named Version and not another Version type that may be in scope; the property itself
        /// keeps the short name.
        /// </summary>
        public virtual DbSet<Models.Version> Version { get; set; }
        public virtual DbSet<WorkflowRules> WorkflowRules { get; set; }
        /// <summary>
        /// As with the notification configuration set above, the plural property name differs from
        /// the singular entity type name, and with no explicit table name in the configuration it
        /// would become the table name EF Core maps to.
        /// </summary>
        public virtual DbSet<WorkflowStatusHistory> WorkflowStatusHistories { get; set; }
        public virtual DbSet<WorkflowStatuses> WorkflowStatuses { get; set; }
        public virtual DbSet<Workflows> Workflows { get; set; }
        /// <summary>
        /// The last set closes the list; a new entity type joins the model by adding a DbSet here
        /// or by configuring it in OnModelCreating, and either way the database needs a matching
        /// table or view before queries against it succeed.
        /// </summary>
        public virtual DbSet<WorkflowsCategoryTypes> WorkflowsCategoryTypes { get; set; }
    }
}
