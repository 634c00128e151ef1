/*
 * Defines the repository's tables in two parallel lists. TablesDefinitions exposes one shared
 * RepositoryTableDefinition per table, built from the snake_case table name and a second string.
 * TablesNames exposes the same table names as compile-time constants. Neither class holds
 * per-instance data: everything is static or const, so nothing has to be set up or called in any
 * order before an entry is read. The two lists are kept by hand, with identical name strings in
 * the same alphabetical order, and nothing in the code ties them together. Adding, renaming or
 * removing a table therefore means editing both.
 */
namespace Brivitro.Repository.Definitions;

/// <summary>
/// Holds the definitions as static get-only properties and nothing else. The class declares no
/// static constructor, so the runtime may run all property initializers, in the textual order
/// shown, at any point up to the first read of a property. If any RepositoryTableDefinition
/// constructor call threw during that step, the whole type would fail to initialize. Every property
/// would then throw TypeInitializationException for the rest of the process, not just the entry
/// with the bad arguments.
/// </summary>
public sealed class TablesDefinitions
{
    /// <summary>
    /// Empty public constructor. Every member is static, so an instance made through it holds no
    /// state and exposes no definitions; they are read through the type name, as in
    /// TablesDefinitions.Areas.
    /// </summary>
    public TablesDefinitions()
    {
    }

    /// <summary>
    /// Every entry has this shape: a get-only static auto-property whose initializer calls the
    /// RepositoryTableDefinition constructor with two string literals, table name first. The
    /// instance is created once and kept in a hidden static backing field. Every read of AreaLinks
    /// returns that same object, and no code can assign a different one. Here the pair is
    /// "area_links" and "area_link_id".
    /// </summary>
    public static RepositoryTableDefinition AreaLinks { get; } = new RepositoryTableDefinition("area_links", "area_link_id");

    /// <summary>
    /// The literal "areas" is typed out, not taken from TablesNames.AREAS, so the two classes agree
    /// only because the strings were written identically; changing one leaves the other as it was.
    /// Areas passes "area_id", and CacheAreaAncestors just below passes the same second string with
    /// another table name, so that string alone does not single out a table.
    /// </summary>
    public static RepositoryTableDefinition Areas { get; } = new RepositoryTableDefinition("areas", "area_id");

    public static RepositoryTableDefinition CacheAreaAncestors { get; } = new RepositoryTableDefinition("cache_area_ancestors", "area_id");

    /// <summary>
    /// Each cache_permissions_* entry from here through CachePermissionsRepositoryFull passes
    /// "user_id". Each plain entry is followed by a _full entry with the same suffix, giving four
    /// pairs: areas, databases, domains and repository. The underscore before "full" is why each
    /// _full entry sorts directly after its plain partner.
    /// </summary>
    public static RepositoryTableDefinition CachePermissionsAreas { get; } = new RepositoryTableDefinition("cache_permissions_areas", "user_id");

    /// <summary>
    /// The _full entry is a separate table name and a separate instance. It shares only the
    /// "user_id" second string with CachePermissionsAreas, and both are built during the same type
    /// initialization.
    /// </summary>
    public static RepositoryTableDefinition CachePermissionsAreasFull { get; } = new RepositoryTableDefinition("cache_permissions_areas_full", "user_id");

    public static RepositoryTableDefinition CachePermissionsDatabases { get; } = new RepositoryTableDefinition("cache_permissions_databases", "user_id");

    public static RepositoryTableDefinition CachePermissionsDatabasesFull { get; } = new RepositoryTableDefinition("cache_permissions_databases_full", "user_id");

    public static RepositoryTableDefinition CachePermissionsDomains { get; } = new RepositoryTableDefinition("cache_permissions_domains", "user_id");

    public static RepositoryTableDefinition CachePermissionsDomainsFull { get; } = new RepositoryTableDefinition("cache_permissions_domains_full", "user_id");

    public static RepositoryTableDefinition CachePermissionsRepository { get; } = new RepositoryTableDefinition("cache_permissions_repository", "user_id");

    public static RepositoryTableDefinition CachePermissionsRepositoryFull { get; } = new RepositoryTableDefinition("cache_permissions_repository_full", "user_id");

    /// <summary>
    /// ChangesHistory passes "changes_history_id", while TmpChangesHistory further down passes
    /// plain "id". Adding the tmp_ prefix does not carry the second string over, so each tmp_ entry
    /// must be written on its own terms.
    /// </summary>
    public static RepositoryTableDefinition ChangesHistory { get; } = new RepositoryTableDefinition("changes_history", "changes_history_id");

    /// <summary>
    /// Entries sort by table string, with the underscore ranking below letters. That is why
    /// classificator_masks and classificator_rules come before classificators. A new table goes
    /// into the same alphabetical slot here and in TablesNames so the two lists stay aligned line
    /// for line.
    /// </summary>
    public static RepositoryTableDefinition ClassificatorMasks { get; } = new RepositoryTableDefinition("classificator_masks", "classificator_mask_id");

    public static RepositoryTableDefinition ClassificatorRules { get; } = new RepositoryTableDefinition("classificator_rules", "classificator_rule_id");

    public static RepositoryTableDefinition Classificators { get; } = new RepositoryTableDefinition("classificators", "classificator_id");

    /// <summary>
    /// ColumnProfile, ColumnValues and LookupsValues all pass "value_id", so three different tables
    /// share one second string. Code must pick the definition by property, not by that string.
    /// </summary>
    public static RepositoryTableDefinition ColumnProfile { get; } = new RepositoryTableDefinition("column_profile", "value_id");

    public static RepositoryTableDefinition ColumnValues { get; } = new RepositoryTableDefinition("column_values", "value_id");

    public static RepositoryTableDefinition Columns { get; } = new RepositoryTableDefinition("columns", "column_id");

    /// <summary>
    /// Every *_changes entry in this class, from ColumnsChanges to UniqueConstraintsColumnsChanges,
    /// passes plain "id" rather than a string built from the table name. So do all tmp_ entries,
    /// and a few others such as CustomFieldsValues, DatabaseUpdateLog, MergeParentDictionary and
    /// UsersUserGroups.
    /// </summary>
    public static RepositoryTableDefinition ColumnsChanges { get; } = new RepositoryTableDefinition("columns_changes", "id");

    public static RepositoryTableDefinition ColumnsProfilingHistory { get; } = new RepositoryTableDefinition("columns_profiling_history", "history_id");

    /// <summary>
    /// Configuration passes "key", one of the few second strings that is neither "id" nor ends in
    /// _id. ExplorerKeywords, ExplorerNames and ObjectKeywords are the others, passing "keyword",
    /// "name" and "object_type".
    /// </summary>
    public static RepositoryTableDefinition Configuration { get; } = new RepositoryTableDefinition("configuration", "key");

    public static RepositoryTableDefinition ConfigurationAiEngines { get; } = new RepositoryTableDefinition("configuration_ai_engines", "configuration_ai_engine_id");

    public static RepositoryTableDefinition CustomConnectors { get; } = new RepositoryTableDefinition("custom_connectors", "custom_connector_id");

    public static RepositoryTableDefinition CustomFieldClasses { get; } = new RepositoryTableDefinition("custom_field_classes", "custom_field_class_id");

    public static RepositoryTableDefinition CustomFields { get; } = new RepositoryTableDefinition("custom_fields", "custom_field_id");

    public static RepositoryTableDefinition CustomFieldsValues { get; } = new RepositoryTableDefinition("custom_fields_values", "id");

    /// <summary>
    /// data_columns_flows, data_flows and data_processes sort ahead of database_update_log and
    /// databases. At the fifth character the underscore after "data" ranks below the letter b.
    /// </summary>
    public static RepositoryTableDefinition DataColumnsFlows { get; } = new RepositoryTableDefinition("data_columns_flows", "data_columns_flow_id");

    public static RepositoryTableDefinition DataFlows { get; } = new RepositoryTableDefinition("data_flows", "flow_id");

    public static RepositoryTableDefinition DataProcesses { get; } = new RepositoryTableDefinition("data_processes", "process_id");

    public static RepositoryTableDefinition DatabaseUpdateLog { get; } = new RepositoryTableDefinition("database_update_log", "id");

    public static RepositoryTableDefinition Databases { get; } = new RepositoryTableDefinition("databases", "database_id");

    public static RepositoryTableDefinition Datatypes { get; } = new RepositoryTableDefinition("datatypes", "datatype_id");

    public static RepositoryTableDefinition Dependencies { get; } = new RepositoryTableDefinition("dependencies", "dependency_id");

    public static RepositoryTableDefinition DependenciesDescriptions { get; } = new RepositoryTableDefinition("dependencies_descriptions", "dependency_descriptions_id");

    public static RepositoryTableDefinition DocumentationCustomFields { get; } = new RepositoryTableDefinition("documentation_custom_fields", "documentation_custom_field_id");

    public static RepositoryTableDefinition DomainLinks { get; } = new RepositoryTableDefinition("domain_links", "domain_link_id");

    public static RepositoryTableDefinition Domains { get; } = new RepositoryTableDefinition("domains", "domain_id");

    /// <summary>
    /// ErdLinks and FeedbackLinks both pass "link_id", another second string shared by two
    /// different tables.
    /// </summary>
    public static RepositoryTableDefinition ErdLinks { get; } = new RepositoryTableDefinition("erd_links", "link_id");

    public static RepositoryTableDefinition ErdNodes { get; } = new RepositoryTableDefinition("erd_nodes", "node_id");

    public static RepositoryTableDefinition ErdNodesColumns { get; } = new RepositoryTableDefinition("erd_nodes_columns", "node_column_id");

    public static RepositoryTableDefinition ErdPostIts { get; } = new RepositoryTableDefinition("erd_post_its", "post_it_id");

    public static RepositoryTableDefinition ExplorerKeywords { get; } = new RepositoryTableDefinition("explorer_keywords", "keyword");

    public static RepositoryTableDefinition ExplorerNames { get; } = new RepositoryTableDefinition("explorer_names", "name");

    public static RepositoryTableDefinition Feedback { get; } = new RepositoryTableDefinition("feedback", "feedback_id");

    public static RepositoryTableDefinition FeedbackComments { get; } = new RepositoryTableDefinition("feedback_comments", "comment_id");

    public static RepositoryTableDefinition FeedbackLinks { get; } = new RepositoryTableDefinition("feedback_links", "link_id");

    public static RepositoryTableDefinition Following { get; } = new RepositoryTableDefinition("following", "following_id");

    public static RepositoryTableDefinition GlossaryMappings { get; } = new RepositoryTableDefinition("glossary_mappings", "mapping_id");

    /// <summary>
    /// glossary_term_relationship_types comes before glossary_term_relationships. Where the two
    /// names diverge, the underscore sorts ahead of the letter s.
    /// </summary>
    public static RepositoryTableDefinition GlossaryTermRelationshipTypes { get; } = new RepositoryTableDefinition("glossary_term_relationship_types", "type_id");

    public static RepositoryTableDefinition GlossaryTermRelationships { get; } = new RepositoryTableDefinition("glossary_term_relationships", "relationship_id");

    public static RepositoryTableDefinition GlossaryTermTypes { get; } = new RepositoryTableDefinition("glossary_term_types", "term_type_id");

    public static RepositoryTableDefinition GlossaryTerms { get; } = new RepositoryTableDefinition("glossary_terms", "term_id");

    public static RepositoryTableDefinition HistoryChangesColumns { get; } = new RepositoryTableDefinition("history_changes_columns", "id");

    public static RepositoryTableDefinition IgnoredObjects { get; } = new RepositoryTableDefinition("ignored_objects", "ignored_object_id");

    public static RepositoryTableDefinition ImportColumns { get; } = new RepositoryTableDefinition("import_columns", "import_column_id");

    public static RepositoryTableDefinition ImportDataLineage { get; } = new RepositoryTableDefinition("import_data_lineage", "import_data_lineage_id");

    public static RepositoryTableDefinition ImportDataLineageProcesses { get; } = new RepositoryTableDefinition("import_data_lineage_processes", "import_data_lineage_process_id");

    public static RepositoryTableDefinition ImportErrors { get; } = new RepositoryTableDefinition("import_errors", "import_error_id");

    public static RepositoryTableDefinition ImportLinkedSources { get; } = new RepositoryTableDefinition("import_linked_sources", "import_linked_source_id");

    public static RepositoryTableDefinition ImportParameters { get; } = new RepositoryTableDefinition("import_parameters", "import_parameter_id");

    public static RepositoryTableDefinition ImportProcedures { get; } = new RepositoryTableDefinition("import_procedures", "import_procedure_id");

    public static RepositoryTableDefinition ImportReports { get; } = new RepositoryTableDefinition("import_reports", "import_report_id");

    public static RepositoryTableDefinition ImportTables { get; } = new RepositoryTableDefinition("import_tables", "import_table_id");

    /// <summary>
    /// import_tables comes first as the shorter prefix, then import_tables_foreign_keys_columns and
    /// import_tables_keys_columns, then import_triggers, following the same character-by-character
    /// order.
    /// </summary>
    public static RepositoryTableDefinition ImportTablesForeignKeysColumns { get; } = new RepositoryTableDefinition("import_tables_foreign_keys_columns", "import_tables_foreign_keys_column_id");

    public static RepositoryTableDefinition ImportTablesKeysColumns { get; } = new RepositoryTableDefinition("import_tables_keys_columns", "import_tables_keys_column_id");

    public static RepositoryTableDefinition ImportTriggers { get; } = new RepositoryTableDefinition("import_triggers", "import_trigger_id");

    public static RepositoryTableDefinition Licenses { get; } = new RepositoryTableDefinition("licenses", "license_id");

    public static RepositoryTableDefinition LinkedSources { get; } = new RepositoryTableDefinition("linked_sources", "linked_source_id");

    public static RepositoryTableDefinition Lookups { get; } = new RepositoryTableDefinition("lookups", "lookup_id");

    public static RepositoryTableDefinition LookupsValues { get; } = new RepositoryTableDefinition("lookups_values", "value_id");

    public static RepositoryTableDefinition LookupsValuesCount { get; } = new RepositoryTableDefinition("lookups_values_count", "count_id");

    public static RepositoryTableDefinition MergeParentDictionary { get; } = new RepositoryTableDefinition("merge_parent_dictionary", "id");

    /// <summary>
    /// The Obsolete attribute here carries a message but not the error flag. Code that reads
    /// Modules still builds, with a warning showing that message, and at run time the property
    /// returns its definition like any other. ProceduresModules and TablesModules are marked the
    /// same way.
    /// </summary>
    [Obsolete("Migrated to domain's areas with IA")]
    public static RepositoryTableDefinition Modules { get; } = new RepositoryTableDefinition("modules", "module_id");

    public static RepositoryTableDefinition NotificationTexts { get; } = new RepositoryTableDefinition("notification_texts", "notification_text_id");

    public static RepositoryTableDefinition Notifications { get; } = new RepositoryTableDefinition("notifications", "notification_id");

    public static RepositoryTableDefinition ObjectKeywords { get; } = new RepositoryTableDefinition("object_keywords", "object_type");

    public static RepositoryTableDefinition OnboardingModules { get; } = new RepositoryTableDefinition("onboarding_modules", "onboarding_module_id");

    public static RepositoryTableDefinition Parameters { get; } = new RepositoryTableDefinition("parameters", "parameter_id");

    public static RepositoryTableDefinition ParametersChanges { get; } = new RepositoryTableDefinition("parameters_changes", "id");

    public static RepositoryTableDefinition Permissions { get; } = new RepositoryTableDefinition("permissions", "permission_id");

    public static RepositoryTableDefinition Procedures { get; } = new RepositoryTableDefinition("procedures", "procedure_id");

    public static RepositoryTableDefinition ProceduresChanges { get; } = new RepositoryTableDefinition("procedures_changes", "id");

    /// <summary>
    /// Same Obsolete marking as Modules. The attribute affects only build-time warnings; reading
    /// the property still returns the definition built from "procedures_modules".
    /// </summary>
    [Obsolete("Migrated to domain's areas with IA")]
    public static RepositoryTableDefinition ProceduresModules { get; } = new RepositoryTableDefinition("procedures_modules", "procedure_module_id");

    public static RepositoryTableDefinition Reports { get; } = new RepositoryTableDefinition("reports", "report_id");

    public static RepositoryTableDefinition ReportsChanges { get; } = new RepositoryTableDefinition("reports_changes", "id");

    public static RepositoryTableDefinition RoleActions { get; } = new RepositoryTableDefinition("role_actions", "role_action_id");

    public static RepositoryTableDefinition Roles { get; } = new RepositoryTableDefinition("roles", "role_id");

    public static RepositoryTableDefinition SchemaUpdateSteps { get; } = new RepositoryTableDefinition("schema_update_steps", "step_id");

    public static RepositoryTableDefinition SchemaUpdates { get; } = new RepositoryTableDefinition("schema_updates", "update_id");

    public static RepositoryTableDefinition Sessions { get; } = new RepositoryTableDefinition("sessions", "session_id");

    public static RepositoryTableDefinition Tables { get; } = new RepositoryTableDefinition("tables", "table_id");

    public static RepositoryTableDefinition TablesChanges { get; } = new RepositoryTableDefinition("tables_changes", "id");

    /// <summary>
    /// Same Obsolete marking as Modules. Reading it still yields the definition built from
    /// "tables_modules" and "table_module_id".
    /// </summary>
    [Obsolete("Migrated to domain's areas with IA")]
    public static RepositoryTableDefinition TablesModules { get; } = new RepositoryTableDefinition("tables_modules", "table_module_id");

    public static RepositoryTableDefinition TablesRelations { get; } = new RepositoryTableDefinition("tables_relations", "table_relation_id");

    public static RepositoryTableDefinition TablesRelationsChanges { get; } = new RepositoryTableDefinition("tables_relations_changes", "id");

    public static RepositoryTableDefinition TablesRelationsColumns { get; } = new RepositoryTableDefinition("tables_relations_columns", "table_relation_column_id");

    public static RepositoryTableDefinition TablesRelationsColumnsChanges { get; } = new RepositoryTableDefinition("tables_relations_columns_changes", "id");

    public static RepositoryTableDefinition TablesStats { get; } = new RepositoryTableDefinition("tables_stats", "table_stat_id");

    public static RepositoryTableDefinition TmpChangesHistory { get; } = new RepositoryTableDefinition("tmp_changes_history", "id");

    public static RepositoryTableDefinition TmpImportColumns { get; } = new RepositoryTableDefinition("tmp_import_columns", "id");

    public static RepositoryTableDefinition TmpImportParameters { get; } = new RepositoryTableDefinition("tmp_import_parameters", "id");

    public static RepositoryTableDefinition TmpImportProcedures { get; } = new RepositoryTableDefinition("tmp_import_procedures", "id");

    public static RepositoryTableDefinition TmpImportRelations { get; } = new RepositoryTableDefinition("tmp_import_relations", "id");

    public static RepositoryTableDefinition TmpImportRelationsColumns { get; } = new RepositoryTableDefinition("tmp_import_relations_columns", "id");

    public static RepositoryTableDefinition TmpImportReports { get; } = new RepositoryTableDefinition("tmp_import_reports", "id");

    public static RepositoryTableDefinition TmpImportTables { get; } = new RepositoryTableDefinition("tmp_import_tables", "id");

    public static RepositoryTableDefinition TmpImportTriggers { get; } = new RepositoryTableDefinition("tmp_import_triggers", "id");

    public static RepositoryTableDefinition TmpImportUniqueConstraints { get; } = new RepositoryTableDefinition("tmp_import_unique_constraints", "id");

    public static RepositoryTableDefinition TmpImportUniqueConstraintsColumns { get; } = new RepositoryTableDefinition("tmp_import_unique_constraints_columns", "id");

    /// <summary>
    /// The three tmp_staging_import_* entries sort after every tmp_import_* entry because, after
    /// the shared tmp_ prefix, the letter i ranks below s.
    /// </summary>
    public static RepositoryTableDefinition TmpStagingImportColumns { get; } = new RepositoryTableDefinition("tmp_staging_import_columns", "id");

    public static RepositoryTableDefinition TmpStagingImportRelationsColumns { get; } = new RepositoryTableDefinition("tmp_staging_import_relations_columns", "id");

    public static RepositoryTableDefinition TmpStagingImportRelationsTables { get; } = new RepositoryTableDefinition("tmp_staging_import_relations_tables", "id");

    public static RepositoryTableDefinition Triggers { get; } = new RepositoryTableDefinition("triggers", "trigger_id");

    public static RepositoryTableDefinition TriggersChanges { get; } = new RepositoryTableDefinition("triggers_changes", "id");

    /// <summary>
    /// The unique_constraints group sits together because its members share that prefix. The two
    /// *_changes entries pass "id", while the base and _columns entries pass strings ending in _id.
    /// </summary>
    public static RepositoryTableDefinition UniqueConstraints { get; } = new RepositoryTableDefinition("unique_constraints", "unique_constraint_id");

    public static RepositoryTableDefinition UniqueConstraintsChanges { get; } = new RepositoryTableDefinition("unique_constraints_changes", "id");

    public static RepositoryTableDefinition UniqueConstraintsColumns { get; } = new RepositoryTableDefinition("unique_constraints_columns", "unique_constraint_column_id");

    public static RepositoryTableDefinition UniqueConstraintsColumnsChanges { get; } = new RepositoryTableDefinition("unique_constraints_columns_changes", "id");

    public static RepositoryTableDefinition UserConnections { get; } = new RepositoryTableDefinition("user_connections", "connection_id");

    public static RepositoryTableDefinition UserGroups { get; } = new RepositoryTableDefinition("user_groups", "user_group_id");

    public static RepositoryTableDefinition UserNotificationsConfiguration { get; } = new RepositoryTableDefinition("user_notifications_configuration", "id");

    /// <summary>
    /// users_user_groups sorts after user_notifications_configuration because the underscore after
    /// "user" ranks below s. Like the other link-style tables above, it passes plain "id".
    /// </summary>
    public static RepositoryTableDefinition UsersUserGroups { get; } = new RepositoryTableDefinition("users_user_groups", "id");

    /// <summary>
    /// "version" sorts last, so this entry closes the list here and the matching constant closes
    /// TablesNames.
    /// </summary>
    public static RepositoryTableDefinition Version { get; } = new RepositoryTableDefinition("version", "version_entry_id");
}

/// <summary>
/// Holds the same table names as const strings, with no second string; that exists only in
/// TablesDefinitions. Const values are copied into every assembly that references them when that
/// assembly is built. A changed value here reaches other assemblies only after they are rebuilt,
/// whereas TablesDefinitions properties are read at run time. Each constant equals the first
/// argument of the matching TablesDefinitions property, in the same order, named in upper snake
/// case.
/// </summary>
public sealed class TablesNames
{
    /// <summary>
    /// Because these are const, they work where C# requires compile-time constants, such as case
    /// labels, attribute arguments and default parameter values. A TablesDefinitions property
    /// cannot supply a value in those places.
    /// </summary>
    public const string AREA_LINKS = "area_links";

    public const string AREAS = "areas";

    public const string CACHE_AREA_ANCESTORS = "cache_area_ancestors";

    public const string CACHE_PERMISSIONS_AREAS = "cache_permissions_areas";

    public const string CACHE_PERMISSIONS_AREAS_FULL = "cache_permissions_areas_full";

    public const string CACHE_PERMISSIONS_DATABASES = "cache_permissions_databases";

    public const string CACHE_PERMISSIONS_DATABASES_FULL = "cache_permissions_databases_full";

    public const string CACHE_PERMISSIONS_DOMAINS = "cache_permissions_domains";

    public const string CACHE_PERMISSIONS_DOMAINS_FULL = "cache_permissions_domains_full";

    public const string CACHE_PERMISSIONS_REPOSITORY = "cache_permissions_repository";

    public const string CACHE_PERMISSIONS_REPOSITORY_FULL = "cache_permissions_repository_full";

    public const string CHANGES_HISTORY = "changes_history";

    public const string CLASSIFICATOR_MASKS = "classificator_masks";

    public const string CLASSIFICATOR_RULES = "classificator_rules";

    public const string CLASSIFICATORS = "classificators";

    public const string COLUMN_PROFILE = "column_profile";

    public const string COLUMN_VALUES = "column_values";

    public const string COLUMNS = "columns";

    public const string COLUMNS_CHANGES = "columns_changes";

    public const string COLUMNS_PROFILING_HISTORY = "columns_profiling_history";

    public const string CONFIGURATION = "configuration";

    public const string CONFIGURATION_AI_ENGINES = "configuration_ai_engines";

    public const string CUSTOM_CONNECTORS = "custom_connectors";

    public const string CUSTOM_FIELD_CLASSES = "custom_field_classes";

    public const string CUSTOM_FIELDS = "custom_fields";

    public const string CUSTOM_FIELDS_VALUES = "custom_fields_values";

    public const string DATA_COLUMNS_FLOWS = "data_columns_flows";

    public const string DATA_FLOWS = "data_flows";

    public const string DATA_PROCESSES = "data_processes";

    public const string DATABASE_UPDATE_LOG = "database_update_log";

    public const string DATABASES = "databases";

    public const string DATATYPES = "datatypes";

    public const string DEPENDENCIES = "dependencies";

    public const string DEPENDENCIES_DESCRIPTIONS = "dependencies_descriptions";

    public const string DOCUMENTATION_CUSTOM_FIELDS = "documentation_custom_fields";

    public const string DOMAIN_LINKS = "domain_links";

    public const string DOMAINS = "domains";

    public const string ERD_LINKS = "erd_links";

    public const string ERD_NODES = "erd_nodes";

    public const string ERD_NODES_COLUMNS = "erd_nodes_columns";

    public const string ERD_POST_ITS = "erd_post_its";

    public const string EXPLORER_KEYWORDS = "explorer_keywords";

    public const string EXPLORER_NAMES = "explorer_names";

    public const string FEEDBACK = "feedback";

    public const string FEEDBACK_COMMENTS = "feedback_comments";

    public const string FEEDBACK_LINKS = "feedback_links";

    public const string FOLLOWING = "following";

    public const string GLOSSARY_MAPPINGS = "glossary_mappings";

    public const string GLOSSARY_TERM_RELATIONSHIP_TYPES = "glossary_term_relationship_types";

    public const string GLOSSARY_TERM_RELATIONSHIPS = "glossary_term_relationships";

    public const string GLOSSARY_TERM_TYPES = "glossary_term_types";

    public const string GLOSSARY_TERMS = "glossary_terms";

    public const string HISTORY_CHANGES_COLUMNS = "history_changes_columns";

    public const string IGNORED_OBJECTS = "ignored_objects";

    public const string IMPORT_COLUMNS = "import_columns";

    public const string IMPORT_DATA_LINEAGE = "import_data_lineage";

    public const string IMPORT_DATA_LINEAGE_PROCESSES = "import_data_lineage_processes";

    public const string IMPORT_ERRORS = "import_errors";

    public const string IMPORT_LINKED_SOURCES = "import_linked_sources";

    public const string IMPORT_PARAMETERS = "import_parameters";

    public const string IMPORT_PROCEDURES = "import_procedures";

    public const string IMPORT_REPORTS = "import_reports";

    public const string IMPORT_TABLES = "import_tables";

    public const string IMPORT_TABLES_FOREIGN_KEYS_COLUMNS = "import_tables_foreign_keys_columns";

    public const string IMPORT_TABLES_KEYS_COLUMNS = "import_tables_keys_columns";

    public const string IMPORT_TRIGGERS = "import_triggers";

    public const string LICENSES = "licenses";

    public const string LINKED_SOURCES = "linked_sources";

    public const string LOOKUPS = "lookups";

    public const string LOOKUPS_VALUES = "lookups_values";

    public const string LOOKUPS_VALUES_COUNT = "lookups_values_count";

    public const string MERGE_PARENT_DICTIONARY = "merge_parent_dictionary";

    /// <summary>
    /// Unlike TablesDefinitions.Modules, this constant has no Obsolete attribute. Code using
    /// MODULES, PROCEDURES_MODULES or TABLES_MODULES gets no warning, even though these name the
    /// same tables.
    /// </summary>
    public const string MODULES = "modules";

    public const string NOTIFICATION_TEXTS = "notification_texts";

    public const string NOTIFICATIONS = "notifications";

    public const string OBJECT_KEYWORDS = "object_keywords";

    public const string ONBOARDING_MODULES = "onboarding_modules";

    public const string PARAMETERS = "parameters";

    public const string PARAMETERS_CHANGES = "parameters_changes";

    public const string PERMISSIONS = "permissions";

    public const string PROCEDURES = "procedures";

    public const string PROCEDURES_CHANGES = "procedures_changes";

    public const string PROCEDURES_MODULES = "procedures_modules";

    public const string REPORTS = "reports";

    public const string REPORTS_CHANGES = "reports_changes";

    public const string ROLE_ACTIONS = "role_actions";

    public const string ROLES = "roles";

    public const string SCHEMA_UPDATE_STEPS = "schema_update_steps";

    public const string SCHEMA_UPDATES = "schema_updates";

    public const string SESSIONS = "sessions";

    public const string TABLES = "tables";

    public const string TABLES_CHANGES = "tables_changes";

    public const string TABLES_MODULES = "tables_modules";

    public const string TABLES_RELATIONS = "tables_relations";

    public const string TABLES_RELATIONS_CHANGES = "tables_relations_changes";

    public const string TABLES_RELATIONS_COLUMNS = "tables_relations_columns";

    public const string TABLES_RELATIONS_COLUMNS_CHANGES = "tables_relations_columns_changes";

    public const string TABLES_STATS = "tables_stats";

    public const string TMP_CHANGES_HISTORY = "tmp_changes_history";

    public const string TMP_IMPORT_COLUMNS = "tmp_import_columns";

    public const string TMP_IMPORT_PARAMETERS = "tmp_import_parameters";

    public const string TMP_IMPORT_PROCEDURES = "tmp_import_procedures";

    public const string TMP_IMPORT_RELATIONS = "tmp_import_relations";

    public const string TMP_IMPORT_RELATIONS_COLUMNS = "tmp_import_relations_columns";

    public const string TMP_IMPORT_REPORTS = "tmp_import_reports";

    public const string TMP_IMPORT_TABLES = "tmp_import_tables";

    public const string TMP_IMPORT_TRIGGERS = "tmp_import_triggers";

    public const string TMP_IMPORT_UNIQUE_CONSTRAINTS = "tmp_import_unique_constraints";

    public const string TMP_IMPORT_UNIQUE_CONSTRAINTS_COLUMNS = "tmp_import_unique_constraints_columns";

    public const string TMP_STAGING_IMPORT_COLUMNS = "tmp_staging_import_columns";

    public const string TMP_STAGING_IMPORT_RELATIONS_COLUMNS = "tmp_staging_import_relations_columns";

    public const string TMP_STAGING_IMPORT_RELATIONS_TABLES = "tmp_staging_import_relations_tables";

    public const string TRIGGERS = "triggers";

    public const string TRIGGERS_CHANGES = "triggers_changes";

    public const string UNIQUE_CONSTRAINTS = "unique_constraints";

    public const string UNIQUE_CONSTRAINTS_CHANGES = "unique_constraints_changes";

    public const string UNIQUE_CONSTRAINTS_COLUMNS = "unique_constraints_columns";

    public const string UNIQUE_CONSTRAINTS_COLUMNS_CHANGES = "unique_constraints_columns_changes";

    public const string USER_CONNECTIONS = "user_connections";

    public const string USER_GROUPS = "user_groups";

    public const string USER_NOTIFICATIONS_CONFIGURATION = "user_notifications_configuration";

    public const string USERS_USER_GROUPS = "users_user_groups";

    /// <summary>
    /// Last constant. A table whose name sorts after "version" would go below it here and below the
    /// Version property in TablesDefinitions.
    /// </summary>
    public const string VERSION = "version";
}
