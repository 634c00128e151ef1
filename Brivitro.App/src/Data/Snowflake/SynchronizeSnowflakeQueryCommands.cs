using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.Snowflake
{
    /// <summary>
    /// Builds the queries that read a Snowflake database from its INFORMATION_SCHEMA and, for
    /// dependencies and copy history, from SNOWFLAKE.ACCOUNT_USAGE. Tasks and streams are listed
    /// by the reader with SHOW statements, so their import queries carry only the type. Names are
    /// written into the queries as quoted identifiers or string literals.
    /// </summary>
    public class SynchronizeSnowflakeQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// The column query that stands for the columns of streams, which the reader makes from the
        /// streams it listed instead of running a query.
        /// </summary>
        public const string STREAMS_COLUMNS_QUERY = "1E66FABA-B4AE-41AB-9E9D-A375F4CF2498";

        public SynchronizeSnowflakeQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// The text as the body of a '...' literal: backslashes and single quotes doubled.
        /// </summary>
        public static string EscapeSqlString(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// The object's "database"."schema"."name", for functions that take a name as text.
        /// </summary>
        public static string GetObjectEscapedFullyQualifiedNameToUseAsFunctionArgument(ObjectRow row)
        {
            return $"{Identifier(row.DatabaseName)}.{Identifier(row.Schema)}.{Identifier(row.Name)}";
        }

        private static string Identifier(string name) => "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";

        private string InformationSchema => Identifier(SynchronizeParameters.DatabaseName) + ".INFORMATION_SCHEMA";

        private string DatabaseLiteral => EscapeSqlString(SynchronizeParameters.DatabaseName);

        /// <summary>
        /// Besides the base types, stages (structures), tasks and streams when they are included.
        /// </summary>
        public override List<ImportQuery> GetObjectsQuery()
        {
            var queries = base.GetObjectsQuery();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Structure))
            {
                queries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Structure, StagesQuery()));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Task))
            {
                queries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Task, string.Empty));
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Stream))
            {
                queries.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Stream, string.Empty));
            }

            return queries;
        }

        private string CountQuery(string objectType, string view, string schemaColumn, string condition) => $@"SELECT '{objectType}' AS ""object_type"",
    {schemaColumn} AS ""schema_name"",
    COUNT(1) AS ""count""
FROM {InformationSchema}.{view}
WHERE {schemaColumn} <> 'INFORMATION_SCHEMA' {condition}
GROUP BY {schemaColumn}";

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return CountQuery("table", "TABLES", "TABLE_SCHEMA", "AND TABLE_TYPE <> 'VIEW' AND TABLE_TYPE <> 'MATERIALIZED VIEW'");
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return CountQuery("view", "TABLES", "TABLE_SCHEMA", "AND TABLE_TYPE IN ('VIEW', 'MATERIALIZED VIEW')");
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return CountQuery("procedure", "PROCEDURES", "PROCEDURE_SCHEMA", string.Empty);
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return CountQuery("function", "FUNCTIONS", "FUNCTION_SCHEMA", string.Empty);
        }

        /// <summary>
        /// Tables of every kind (including external, transient, dynamic and iceberg tables, told
        /// apart by the subtype).
        /// </summary>
        public override IEnumerable<string> GetTablesQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "t.TABLE_SCHEMA", "t.TABLE_NAME");
            yield return $@"SELECT t.TABLE_NAME AS ""name"",
    t.TABLE_SCHEMA AS ""schema"",
    t.TABLE_CATALOG AS ""database_name"",
    'TABLE' AS ""type"",
    CASE WHEN t.TABLE_TYPE = 'EXTERNAL TABLE' THEN 'EXTERNAL'
        WHEN t.IS_DYNAMIC = 'YES' THEN 'DYNAMIC_TABLE'
        WHEN t.IS_ICEBERG = 'YES' THEN 'ICEBERG'
        WHEN t.IS_TRANSIENT = 'YES' THEN 'TRANSIENT'
        ELSE 'TABLE' END AS ""subtype"",
    t.COMMENT AS ""description"",
    NULL AS ""definition"",
    t.CREATED AS ""create_date"",
    t.LAST_ALTERED AS ""modify_date"",
    NULL AS ""function_type"",
    NULL AS ""language"",
    NULL AS ""location""
FROM {InformationSchema}.TABLES t
WHERE t.TABLE_SCHEMA <> 'INFORMATION_SCHEMA'
    AND t.TABLE_TYPE NOT IN ('VIEW', 'MATERIALIZED VIEW')
    {filter}";
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "t.TABLE_SCHEMA", "t.TABLE_NAME");
            yield return $@"SELECT t.TABLE_NAME AS ""name"",
    t.TABLE_SCHEMA AS ""schema"",
    t.TABLE_CATALOG AS ""database_name"",
    'VIEW' AS ""type"",
    IFF(t.TABLE_TYPE = 'MATERIALIZED VIEW', 'MATERIALIZED VIEW', 'VIEW') AS ""subtype"",
    t.COMMENT AS ""description"",
    v.VIEW_DEFINITION AS ""definition"",
    t.CREATED AS ""create_date"",
    t.LAST_ALTERED AS ""modify_date"",
    NULL AS ""function_type"",
    NULL AS ""language"",
    NULL AS ""location""
FROM {InformationSchema}.TABLES t
LEFT JOIN {InformationSchema}.VIEWS v ON v.TABLE_SCHEMA = t.TABLE_SCHEMA AND v.TABLE_NAME = t.TABLE_NAME
WHERE t.TABLE_SCHEMA <> 'INFORMATION_SCHEMA'
    AND t.TABLE_TYPE IN ('VIEW', 'MATERIALIZED VIEW')
    {filter}";
        }

        /// <summary>
        /// Procedures; overloads are told apart by their external id, the name followed by the
        /// argument signature.
        /// </summary>
        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return RoutinesQuery("PROCEDURE", "PROCEDURES", "PROCEDURE", FilterObjectTypeEnum.FilterObjectType.StoredProcedure);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return RoutinesQuery("FUNCTION", "FUNCTIONS", "FUNCTION", FilterObjectTypeEnum.FilterObjectType.Function);
        }

        private string RoutinesQuery(string type, string view, string prefix, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, $"r.{prefix}_SCHEMA", $"r.{prefix}_NAME");
            return $@"SELECT r.{prefix}_NAME AS ""name"",
    r.{prefix}_SCHEMA AS ""schema"",
    r.{prefix}_CATALOG AS ""database_name"",
    '{type}' AS ""type"",
    '{type}' AS ""subtype"",
    r.COMMENT AS ""description"",
    r.{prefix}_DEFINITION AS ""definition"",
    r.CREATED AS ""create_date"",
    r.LAST_ALTERED AS ""modify_date"",
    NULL AS ""function_type"",
    r.{prefix}_LANGUAGE AS ""language"",
    NULL AS ""location"",
    r.{prefix}_NAME || r.ARGUMENT_SIGNATURE AS ""external_id""
FROM {InformationSchema}.{view} r
WHERE r.{prefix}_SCHEMA <> 'INFORMATION_SCHEMA'
    {filter}";
        }

        /// <summary>
        /// Stages, as structures whose location is the stage URL (empty for internal stages).
        /// </summary>
        public string StagesQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Structure, "s.STAGE_SCHEMA", "s.STAGE_NAME");
            return $@"SELECT s.STAGE_NAME AS ""name"",
    s.STAGE_SCHEMA AS ""schema"",
    s.STAGE_CATALOG AS ""database_name"",
    'STRUCTURE' AS ""type"",
    IFF(s.STAGE_TYPE = 'External Named', 'EXTERNAL_STAGE', 'INTERNAL_STAGE') AS ""subtype"",
    s.COMMENT AS ""description"",
    NULL AS ""definition"",
    s.CREATED AS ""create_date"",
    s.LAST_ALTERED AS ""modify_date"",
    NULL AS ""function_type"",
    NULL AS ""language"",
    s.STAGE_URL AS ""location""
FROM {InformationSchema}.STAGES s
WHERE s.STAGE_SCHEMA <> 'INFORMATION_SCHEMA'
    {filter}";
        }

        /// <summary>
        /// The columns of tables and views, and (when streams are included) the marker that makes
        /// the reader add the columns of the streams.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            var conditions = new List<string>();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "c.TABLE_SCHEMA", "c.TABLE_NAME");
                conditions.Add($"(t.TABLE_TYPE NOT IN ('VIEW', 'MATERIALIZED VIEW') {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "c.TABLE_SCHEMA", "c.TABLE_NAME");
                conditions.Add($"(t.TABLE_TYPE IN ('VIEW', 'MATERIALIZED VIEW') {viewsFilter})");
            }

            if (conditions.Count > 0)
            {
                yield return $@"SELECT c.TABLE_CATALOG AS ""database_name"",
    c.TABLE_SCHEMA AS ""table_schema"",
    c.TABLE_NAME AS ""table_name"",
    IFF(t.TABLE_TYPE IN ('VIEW', 'MATERIALIZED VIEW'), 'VIEW', 'TABLE') AS ""table_type"",
    c.COLUMN_NAME AS ""name"",
    c.ORDINAL_POSITION AS ""position"",
    c.DATA_TYPE AS ""datatype"",
    COALESCE(TO_VARCHAR(c.CHARACTER_MAXIMUM_LENGTH), IFF(c.NUMERIC_PRECISION IS NULL, NULL, c.NUMERIC_PRECISION || ',' || COALESCE(c.NUMERIC_SCALE, 0))) AS ""data_length"",
    c.COMMENT AS ""description"",
    IFF(c.IS_NULLABLE = 'YES', 1, 0) AS ""nullable"",
    c.COLUMN_DEFAULT AS ""default_value"",
    IFF(c.IS_IDENTITY = 'YES', 1, 0) AS ""is_identity"",
    0 AS ""is_computed""
FROM {InformationSchema}.COLUMNS c
INNER JOIN {InformationSchema}.TABLES t ON t.TABLE_SCHEMA = c.TABLE_SCHEMA AND t.TABLE_NAME = c.TABLE_NAME
WHERE c.TABLE_SCHEMA <> 'INFORMATION_SCHEMA'
    AND ({string.Join(" OR ", conditions)})
ORDER BY c.TABLE_SCHEMA, c.TABLE_NAME, c.ORDINAL_POSITION";
            }

            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Stream))
            {
                yield return STREAMS_COLUMNS_QUERY;
            }
        }

        /// <summary>
        /// One IN row per routine carrying its argument list (NAME TYPE, ...) and one OUT row with
        /// the returned type, named Returns.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return ParametersRoutineQuery("PROCEDURES", "PROCEDURE");
            yield return ParametersRoutineQuery("FUNCTIONS", "FUNCTION");
        }

        private string ParametersRoutineQuery(string view, string prefix)
        {
            var filterType = prefix == "PROCEDURE" ? FilterObjectTypeEnum.FilterObjectType.StoredProcedure : FilterObjectTypeEnum.FilterObjectType.Function;
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForProcedures, filterType, $"r.{prefix}_SCHEMA", $"r.{prefix}_NAME");
            return $@"SELECT r.{prefix}_CATALOG AS ""database_name"",
    r.{prefix}_SCHEMA AS ""procedure_schema"",
    r.{prefix}_NAME AS ""procedure_name"",
    r.{prefix}_NAME || r.ARGUMENT_SIGNATURE AS ""object_external_id"",
    NULL AS ""name"",
    NULLIF(SUBSTR(r.ARGUMENT_SIGNATURE, 2, LENGTH(r.ARGUMENT_SIGNATURE) - 2), '') AS ""datatype"",
    NULL AS ""data_length"",
    IFF(LENGTH(r.ARGUMENT_SIGNATURE) > 2, 'IN', NULL) AS ""parameter_mode"",
    NULL AS ""description""
FROM {InformationSchema}.{view} r
WHERE r.{prefix}_SCHEMA <> 'INFORMATION_SCHEMA'
    {filter}
UNION ALL
SELECT r.{prefix}_CATALOG,
    r.{prefix}_SCHEMA,
    r.{prefix}_NAME,
    r.{prefix}_NAME || r.ARGUMENT_SIGNATURE,
    'Returns',
    r.DATA_TYPE,
    NULL,
    'OUT',
    NULL
FROM {InformationSchema}.{view} r
WHERE r.{prefix}_SCHEMA <> 'INFORMATION_SCHEMA'
    AND r.DATA_TYPE IS NOT NULL
    {filter}";
        }

        /// <summary>
        /// Keys are read by the reader with SHOW statements, and Snowflake has no triggers.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Dependencies of the database's objects (account usage view, which lags behind by up to
        /// a few hours).
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            var host = EscapeSqlString(SynchronizeParameters.Host?.ToUpper());
            yield return $@"SELECT d.REFERENCING_OBJECT_DOMAIN AS ""referencing_type"",
    d.REFERENCING_OBJECT_SCHEMA AS ""referencing_schema_name"",
    '{host}' AS ""referencing_server"",
    d.REFERENCING_OBJECT_DATABASE AS ""referencing_database_name"",
    d.REFERENCING_OBJECT_NAME AS ""referencing_entity_name"",
    '{host}' AS ""referenced_server"",
    d.REFERENCED_DATABASE AS ""referenced_database_name"",
    d.REFERENCED_SCHEMA AS ""referenced_schema_name"",
    d.REFERENCED_OBJECT_NAME AS ""referenced_entity_name"",
    d.REFERENCED_OBJECT_DOMAIN AS ""referenced_type"",
    NULL AS ""is_caller_dependent"",
    NULL AS ""is_ambiguous"",
    d.DEPENDENCY_TYPE AS ""dependency_type""
FROM SNOWFLAKE.ACCOUNT_USAGE.OBJECT_DEPENDENCIES d
WHERE d.REFERENCING_DATABASE = '{DatabaseLiteral}'";
        }

        /// <summary>
        /// Files loaded into the database's tables by COPY INTO (account usage copy history of the
        /// last year), one row per stage location and table.
        /// </summary>
        public string CopyHistoryQuery()
        {
            return $@"SELECT DISTINCT h.STAGE_LOCATION AS ""path"",
    h.TABLE_CATALOG_NAME AS ""table_database_name"",
    h.TABLE_SCHEMA_NAME AS ""table_schema_name"",
    h.TABLE_NAME AS ""table_name""
FROM SNOWFLAKE.ACCOUNT_USAGE.COPY_HISTORY h
WHERE h.TABLE_CATALOG_NAME = '{DatabaseLiteral}'
    AND h.STATUS <> 'Load failed'";
        }

        /// <summary>
        /// The inputs of the database's dynamic tables (a JSON array of name and kind per input).
        /// </summary>
        public string DynamicTableLineageQuery()
        {
            return $@"SELECT g.NAME AS ""name"",
    g.SCHEMA_NAME AS ""schema_name"",
    g.DATABASE_NAME AS ""database_name"",
    TO_VARCHAR(g.INPUTS) AS ""inputs""
FROM TABLE({InformationSchema}.DYNAMIC_TABLE_GRAPH_HISTORY()) g
WHERE g.DATABASE_NAME = '{DatabaseLiteral}'
QUALIFY ROW_NUMBER() OVER (PARTITION BY g.QUALIFIED_NAME ORDER BY g.VALID_FROM DESC) = 1";
        }

        /// <summary>
        /// The database's pipes with their COPY INTO definitions.
        /// </summary>
        public string PipelinesShortDefinitionQuery()
        {
            return $@"SELECT p.PIPE_NAME AS ""name"",
    p.PIPE_SCHEMA AS ""schema"",
    p.PIPE_CATALOG AS ""database_name"",
    p.DEFINITION AS ""definition""
FROM {InformationSchema}.PIPES p";
        }
    }
}
