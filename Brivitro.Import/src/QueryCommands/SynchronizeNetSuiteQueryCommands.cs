/*
 * Builds the SQL text that each catalog step of a synchronization runs against NetSuite's
 * OpenAccess system tables, one query per yielded string. Tables and views both come from
 * OA_TABLES and differ only in TABLE_TYPE, so one private builder serves both, and the column
 * query joins OA_COLUMNS back to OA_TABLES to get the type. OA_FKEYS holds both kinds of key: rows
 * that name a referencing table are read as foreign keys, and rows that name none are read as
 * primary keys. Each query selects a fixed set of column names and fills values the data source
 * lacks with NULL or 0. Routines, triggers, parameters and dependencies have no source here and
 * yield a single empty string.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Builds the catalog queries of NetSuite's SuiteAnalytics Connect data source from its
    /// OpenAccess system tables (OA_TABLES, OA_COLUMNS, OA_FKEYS). The data source has no schemas
    /// and no database name, so objects are filtered by name only and the readers set the
    /// database. Columns are returned in each table's ordinal order, which the reader relies on
    /// for their positions.
    /// </summary>
    public class SynchronizeNetSuiteQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeNetSuiteQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            // Yields one row whose schema_name is NULL, because the data source has no schemas, so
            // the whole count falls into a single group.
            yield return @"SELECT 'table' AS object_type, NULL AS schema_name, COUNT(*) AS count
FROM OA_TABLES
WHERE TABLE_TYPE = 'TABLE'";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return @"SELECT 'view' AS object_type, NULL AS schema_name, COUNT(*) AS count
FROM OA_TABLES
WHERE TABLE_TYPE = 'VIEW'";
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            // The data source has no procedures or functions, so this yields one empty string
            // rather than an empty sequence, as every unsupported query below does.
            yield return string.Empty;
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Serves both GetTablesQuery and GetViewsQuery. The type argument is both the TABLE_TYPE
        /// value that is matched and the type and subtype written out, so it must be a value
        /// OA_TABLES uses, such as TABLE or VIEW.
        /// </summary>
        private string TablesQuery(string type, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // The filter uses TABLE_NAME alone, with no schema column. It carries its own leading
            // AND because it is appended directly after the fixed WHERE condition.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, null, "TABLE_NAME");
            return $@"SELECT TABLE_NAME AS name,
    NULL AS schema,
    NULL AS database_name,
    '{type}' AS type,
    '{type}' AS subtype,
    REMARKS AS description,
    NULL AS definition,
    NULL AS create_date,
    NULL AS modify_date,
    NULL AS function_type,
    NULL AS language,
    NULL AS location
FROM OA_TABLES
WHERE TABLE_TYPE = '{type}'
" + objectFilter;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            // Tables and views pass no restriction list, while the column, key and relation
            // queries pass RestrictionsForTables.
            yield return TablesQuery("TABLE", FilterObjectTypeEnum.FilterObjectType.Table);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return TablesQuery("VIEW", FilterObjectTypeEnum.FilterObjectType.View);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Foreign keys are the OA_FKEYS rows that name a referencing table.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // The referencing-table filter has no leading connector and the referenced-table
            // filter starts with OR. CombineRelationsFilter joins them with AND after the
            // FKTABLE_NAME IS NOT NULL test, and that test keeps these rows apart from the
            // primary-key rows that UniqueConstraintsQuery reads.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, null, "FKTABLE_NAME");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, null, "PKTABLE_NAME");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            yield return @"SELECT FK_NAME AS name,
    NULL AS fk_table_database_name,
    FKTABLE_NAME AS fk_table_name,
    NULL AS fk_table_schema,
    FKCOLUMN_NAME AS fk_column,
    NULL AS ref_table_database_name,
    PKTABLE_NAME AS ref_table_name,
    NULL AS ref_table_schema,
    PKCOLUMN_NAME AS ref_column,
    KEY_SEQ AS ordinal_position,
    NULL AS description,
    NULL AS update_rule,
    NULL AS delete_rule
FROM OA_FKEYS
WHERE FKTABLE_NAME IS NOT NULL
" + filter;
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            var objectsConditionsList = new List<string>();
            // Each included type adds one parenthesized condition with its own filter, so joining
            // them with OR keeps each filter bound to its type. With both types included, the
            // WHERE reads (t.TABLE_TYPE = 'TABLE' ...) OR (t.TABLE_TYPE = 'VIEW' ...).
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, null, "c.TABLE_NAME");
                objectsConditionsList.Add($"(t.TABLE_TYPE = 'TABLE' {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, null, "c.TABLE_NAME");
                objectsConditionsList.Add($"(t.TABLE_TYPE = 'VIEW' {viewsFilter})");
            }

            var objectsConditionsString = string.Join(" OR ", objectsConditionsList);
            // With neither tables nor views included there is no condition, so one empty string is
            // yielded instead of a query with an empty WHERE.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // OA_NULLABLE is passed through unconverted. Identity and computed flags are always 0
            // because no such attributes are read.
            yield return $@"SELECT NULL AS database_name,
    c.TABLE_NAME AS table_name,
    NULL AS table_schema,
    t.TABLE_TYPE AS table_type,
    c.COLUMN_NAME AS name,
    c.TYPE_NAME AS datatype,
    c.OA_LENGTH AS data_length,
    c.REMARKS AS description,
    NULL AS constraint_type,
    c.OA_NULLABLE AS nullable,
    NULL AS default_value,
    0 AS is_identity,
    0 AS is_computed,
    NULL AS computed_formula
FROM OA_COLUMNS c
INNER JOIN OA_TABLES t ON t.TABLE_NAME = c.TABLE_NAME
WHERE {objectsConditionsString}
ORDER BY c.TABLE_NAME, c.OA_COLUMNID";
        }

        /// <summary>
        /// Primary keys are the OA_FKEYS rows that name no referencing table.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // Only PKTABLE_NAME is filtered, as there is no schema. Each row is one key column
            // typed 'P', and KEY_SEQ gives its place in the key.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, null, "PKTABLE_NAME");
            yield return @"SELECT NULL AS database_name,
    PKTABLE_NAME AS table_name,
    NULL AS table_schema,
    PK_NAME AS name,
    'P' AS type,
    PKCOLUMN_NAME AS column_name,
    KEY_SEQ AS column_ordinal,
    NULL AS description,
    0 AS disabled
FROM OA_FKEYS
WHERE FKTABLE_NAME IS NULL
" + filter;
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            yield return string.Empty;
        }
    }
}
