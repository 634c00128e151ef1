/*
 * Produces the T-SQL text that reads one staged database from the repository's import_* tables:
 * counts grouped by schema, object queries for tables, views, procedures and functions, and detail
 * queries for columns, relations, keys, triggers and parameters. Every query keeps only rows of
 * the imported database_name, reads NULL schemas as empty strings through COALESCE, adds the
 * user's filter from SynchronizeParameters.Filter and appends the custom field columns from
 * GetCustomFieldsSelect. Each Get and Count method yields exactly one query, and the dependencies
 * query yields an empty string, which the reader treats as success with no rows.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.InterfaceTables
{
    /// <summary>
    /// Builds the queries that read a database described in the interface tables: the import_*
    /// staging tables of the repository, where a script or a tool has written the objects of one
    /// database (database_name). Rows marked as failed by the validation (error_failed) are never
    /// read. Custom fields are read from the staging columns mapped to them.
    /// </summary>
    public class SynchronizeInterfaceTablesQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeInterfaceTablesQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// The database whose staged rows are imported: the name of the documented database.
        /// </summary>
        protected string DatabaseNameToImport => SynchronizeParameters.DatabaseName;

        /// <summary>
        /// The name as a T-SQL string literal body, with single quotes doubled.
        /// </summary>
        private string EscapedDatabaseName => DatabaseNameToImport?.Replace("'", "''");

        /// <summary>
        /// Select-list items, each starting with a comma, that read every custom field from the
        /// staging column mapped to it (ExtendedPropertyForQueries) under the field's code, the
        /// name the synchronization objects read custom fields by. No fields give an empty string.
        /// </summary>
        protected string GetCustomFieldsSelect(string tableAlias, IEnumerable<IDocumentationCustomFieldRow> customFields)
        {
            // A null list gives no columns; blank mappings and blank names are skipped too, so
            // each remaining field adds exactly one item.
            if (customFields == null)
            {
                return string.Empty;
            }

            // Closing brackets in both identifiers are doubled so they stay inside their brackets:
            // a mapping a]b with code F under alias t gives ", t.[a]]b] AS [F]".
            return string.Concat(customFields
                .Where(field => !string.IsNullOrWhiteSpace(field?.ExtendedPropertyForQueries) && !string.IsNullOrWhiteSpace(field.FieldName))
                .Select(field => $", {tableAlias}.[{field.ExtendedPropertyForQueries.Replace("]", "]]")}] AS [{field.FieldName.Replace("]", "]]")}]"));
        }

        /// <summary>
        /// Turns a null list into an empty one and keeps only fields with a mapping, dropping null
        /// entries as well.
        /// </summary>
        private List<IDocumentationCustomFieldRow> Mapped(IEnumerable<IDocumentationCustomFieldRow> customFields) =>
            (customFields ?? Enumerable.Empty<IDocumentationCustomFieldRow>())
                .Where(x => !String.IsNullOrWhiteSpace(x?.ExtendedPropertyForQueries))
                .ToList();

        /// <summary>
        /// typesList is pasted into the IN clause as is, so it must hold quoted upper-case literals
        /// such as 'TABLE'; object_type is upper-cased before the test, so a staged 'table' still
        /// counts. The name goes in as EscapedDatabaseName, so a'b becomes 'a''b'. Null and empty
        /// schemas are counted together under ''.
        /// </summary>
        private string CountTablesLike(string objectType, string typesList) => $@"SELECT '{objectType}' AS [object_type],
    COALESCE(t.[table_schema], '') AS [schema_name],
    COUNT(1) AS [count]
FROM [import_tables] AS t
WHERE (t.[error_failed] IS NULL OR t.[error_failed] = 0)
    AND t.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(t.[object_type]) IN ({typesList})
GROUP BY COALESCE(t.[table_schema], '')";

        /// <summary>
        /// The same count over import_procedures, with procedure_schema as the schema.
        /// </summary>
        private string CountProceduresLike(string objectType, string typesList) => $@"SELECT '{objectType}' AS [object_type],
    COALESCE(p.[procedure_schema], '') AS [schema_name],
    COUNT(1) AS [count]
FROM [import_procedures] AS p
WHERE (p.[error_failed] IS NULL OR p.[error_failed] = 0)
    AND p.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(p.[object_type]) IN ({typesList})
GROUP BY COALESCE(p.[procedure_schema], '')";

        /// <summary>
        /// Each count query reports the object type in its first column exactly as written here, in
        /// lower case.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            yield return CountTablesLike("table", "'TABLE'");
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return CountTablesLike("view", "'VIEW'");
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return CountProceduresLike("procedure", "'PROCEDURE'");
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return CountProceduresLike("function", "'FUNCTION'");
        }

        /// <summary>
        /// Staged objects of the import_tables table whose type is one of the given ones.
        /// </summary>
        protected string TablesQuery(string typesList, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // The schema and name expressions given to the filter match those in the select list,
            // so a null schema is filtered as ''.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "COALESCE(t.[table_schema], '')", "t.[table_name]");
            // Tables and views both take their custom fields from the table-object set.
            string customPropertySelect = GetCustomFieldsSelect("t", Mapped(SynchronizeParameters.ObjectsCustomFields?.TableObjectsCustomFields));
            // The aliases are the column names the synchronization objects read; the procedures
            // query uses the same aliases, with location selected as NULL and without external_id.
            return $@"SELECT
    t.[table_name] AS [name],
    COALESCE(t.[table_schema], '') AS [schema],
    t.[database_name] AS [database_name],
    UPPER(t.[object_type]) AS [type],
    t.[object_subtype] AS [subtype],
    t.[language] AS [language],
    t.[location] AS [location],
    t.[description] AS [description],
    t.[definition] AS [definition],
    t.[dbms_created] AS [create_date],
    t.[dbms_last_modified] AS [modify_date],
    NULL AS [function_type],
    t.[external_id] AS [external_id]
    {customPropertySelect}
FROM [import_tables] AS t
WHERE (t.[error_failed] IS NULL OR t.[error_failed] = 0)
    AND t.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(t.[object_type]) IN ({typesList})
    {filter}";
        }

        /// <summary>
        /// Staged procedures or functions of the import_procedures table.
        /// </summary>
        protected string ProceduresQuery(string typesList, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // Procedures and functions both take their custom fields from the program-object set,
            // and function_type is read from the staging row.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "COALESCE(p.[procedure_schema], '')", "p.[procedure_name]");
            string customPropertySelect = GetCustomFieldsSelect("p", Mapped(SynchronizeParameters.ObjectsCustomFields?.ProgramObjectsCustomFields));
            return $@"SELECT
    p.[procedure_name] AS [name],
    COALESCE(p.[procedure_schema], '') AS [schema],
    p.[database_name] AS [database_name],
    UPPER(p.[object_type]) AS [type],
    p.[object_subtype] AS [subtype],
    p.[language] AS [language],
    NULL AS [location],
    p.[description] AS [description],
    p.[definition] AS [definition],
    p.[dbms_created] AS [create_date],
    p.[dbms_last_modified] AS [modify_date],
    p.[function_type] AS [function_type]
    {customPropertySelect}
FROM [import_procedures] AS p
WHERE (p.[error_failed] IS NULL OR p.[error_failed] = 0)
    AND p.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(p.[object_type]) IN ({typesList})
    {filter}";
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return TablesQuery("'TABLE'", FilterObjectTypeEnum.FilterObjectType.Table);
        }

        /// <summary>
        /// Tables and views read the same staging table and differ only in the type list and the
        /// filter type.
        /// </summary>
        public override IEnumerable<string> GetViewsQuery()
        {
            yield return TablesQuery("'VIEW'", FilterObjectTypeEnum.FilterObjectType.View);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            // Procedures and functions share import_procedures and differ only in the type list
            // and the filter type.
            yield return ProceduresQuery("'PROCEDURE'", FilterObjectTypeEnum.FilterObjectType.StoredProcedure);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return ProceduresQuery("'FUNCTION'", FilterObjectTypeEnum.FilterObjectType.Function);
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            string customPropertySelect = GetCustomFieldsSelect("c", Mapped(SynchronizeParameters.ObjectsCustomFields?.ColumnsCustomFields));
            // Columns are filtered through their owning object, under the table filter type and
            // RestrictionsForTables.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table,
                "COALESCE(c.[object_schema], '')", "c.[object_name]");
            // When the formula is not wanted the column is still selected, as NULL, so every row
            // keeps the same shape.
            string computedFormula = getComputedFormula ? "c.[computed_formula]" : "NULL";

            // Only columns of object types kept in the tables table are read, and rows come in
            // ascending column_level, so all columns of one level are read before any of the next.
            yield return $@"SELECT
    c.[object_external_id] AS [table_external_id],
    c.[database_name] AS [database_name],
    c.[object_name] AS [table_name],
    COALESCE(c.[object_schema], '') AS [table_schema],
    UPPER(c.[object_object_type]) AS [object_object_type],
    c.[column_name] AS [name],
    c.[ordinal_position] AS [position],
    c.[datatype] AS [datatype],
    c.[data_length] AS [data_length],
    c.[description] AS [description],
    c.[nullable] AS [nullable],
    c.[default_value] AS [default_value],
    c.[is_identity] AS [is_identity],
    c.[is_computed] AS [is_computed],
    {computedFormula} AS [computed_formula],
    c.[column_path] AS [path],
    c.[column_level] AS [level],
    c.[column_external_id] AS [external_id],
    c.[column_parent_external_id] AS [parent_external_id],
    UPPER(c.[item_type]) AS [item_type]
    {customPropertySelect}
FROM [import_columns] AS c
WHERE (c.[error_failed] IS NULL OR c.[error_failed] = 0)
    AND c.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(c.[object_object_type]) IN ({SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable()})
    {filter}
ORDER BY c.[column_level]";
        }

        public override IEnumerable<string> RelationsQuery()
        {
            string customPropertySelect = GetCustomFieldsSelect("r", Mapped(SynchronizeParameters.ObjectsCustomFields?.RelationsCustomFields));
            // Both ends of a key are filtered by table, the foreign side without a connector and
            // the primary side with OR, and the two strings are handed to CombineRelationsFilter
            // with AND to form the one filter clause.
            string fkFilterString = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table,
                "COALESCE(r.[foreign_table_schema], '')", "r.[foreign_table_name]");
            string pkFilterString = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table,
                "COALESCE(r.[primary_table_schema], '')", "r.[primary_table_name]");
            string filter = FilterRulesCollection.CombineRelationsFilter(fkFilterString, pkFilterString, "AND");

            // Each row is one column pair of a key, numbered by column_pair_order; database names
            // and update and delete rules are always selected as NULL.
            yield return $@"SELECT
    r.[key_name] AS [name],
    NULL AS [fk_table_database_name],
    COALESCE(r.[foreign_table_schema], '') AS [fk_table_schema],
    r.[foreign_table_name] AS [fk_table_name],
    r.[foreign_column_name] AS [fk_column],
    r.[foreign_column_path] AS [column_fk_path],
    NULL AS [ref_table_database_name],
    COALESCE(r.[primary_table_schema], '') AS [ref_table_schema],
    r.[primary_table_name] AS [ref_table_name],
    r.[primary_column_name] AS [ref_column],
    r.[primary_column_path] AS [column_pk_path],
    r.[column_pair_order] AS [ordinal_position],
    r.[description] AS [description],
    NULL AS [update_rule],
    NULL AS [delete_rule]
    {customPropertySelect}
FROM [import_tables_foreign_keys_columns] AS r
WHERE (r.[error_failed] IS NULL OR r.[error_failed] = 0)
    AND r.[database_name] = '{EscapedDatabaseName}'
    {filter}";
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            string customPropertySelect = GetCustomFieldsSelect("c", Mapped(SynchronizeParameters.ObjectsCustomFields?.KeysCustomFields));
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table,
                "COALESCE(c.[table_schema], '')", "c.[table_name]");

            // Each row is one key column; key_type PK in any case becomes P and every other value,
            // NULL included, becomes U, so 'pk' gives P and 'UK' gives U.
            yield return $@"SELECT
    c.[database_name] AS [database_name],
    COALESCE(c.[table_schema], '') AS [table_schema],
    c.[table_name] AS [table_name],
    c.[key_name] AS [name],
    CASE UPPER(c.[key_type]) WHEN 'PK' THEN 'P' ELSE 'U' END AS [type],
    c.[column_name] AS [column_name],
    c.[column_order] AS [column_ordinal],
    c.[column_path] AS [column_path],
    c.[description] AS [description],
    c.[disabled] AS [disabled]
    {customPropertySelect}
FROM [import_tables_keys_columns] AS c
WHERE (c.[error_failed] IS NULL OR c.[error_failed] = 0)
    AND c.[database_name] = '{EscapedDatabaseName}'
    {filter}";
        }

        public override IEnumerable<string> TriggersQuery()
        {
            string customPropertySelect = GetCustomFieldsSelect("tr", Mapped(SynchronizeParameters.ObjectsCustomFields?.TriggersCustomFields));
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table,
                "COALESCE(tr.[table_schema], '')", "tr.[table_name]");

            // The trigger type is upper-cased, while the event and timing flags are passed through
            // as staged.
            yield return $@"SELECT
    tr.[database_name] AS [database_name],
    COALESCE(tr.[table_schema], '') AS [table_schema],
    tr.[table_name] AS [table_name],
    tr.[trigger_name] AS [trigger_name],
    UPPER(tr.[trigger_type]) AS [type],
    tr.[on_update] AS [isupdate],
    tr.[on_delete] AS [isdelete],
    tr.[on_insert] AS [isinsert],
    tr.[before] AS [isbefore],
    tr.[after] AS [isafter],
    tr.[instead_of] AS [isinsteadof],
    tr.[disabled] AS [disabled],
    tr.[definition] AS [definition],
    tr.[description] AS [description]
    {customPropertySelect}
FROM [import_triggers] AS tr
WHERE (tr.[error_failed] IS NULL OR tr.[error_failed] = 0)
    AND tr.[database_name] = '{EscapedDatabaseName}'
    {filter}";
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            string customPropertySelect = GetCustomFieldsSelect("p", Mapped(SynchronizeParameters.ObjectsCustomFields?.ParametersCustomFields));
            // Parameters are filtered through their owning object, under the function filter type
            // and RestrictionsForProcedures.
            string filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "COALESCE(p.[object_schema], '')", "p.[object_name]");

            // parameter_mode is normalized: IN, OUT and INOUT in any case are kept upper-cased,
            // and anything else, NULL included, becomes IN, so 'inout' gives INOUT and 'in out'
            // gives IN. Only parameters of object types kept in the procedures table are read.
            yield return $@"SELECT
    p.[object_external_id] AS [object_external_id],
    p.[database_name] AS [database_name],
    p.[object_name] AS [procedure_name],
    COALESCE(p.[object_schema], '') AS [procedure_schema],
    UPPER(p.[object_object_type]) AS [object_type],
    p.[parameter_name] AS [name],
    p.[ordinal_position] AS [position],
    CASE WHEN UPPER(p.[parameter_mode]) IN ('IN', 'OUT', 'INOUT') THEN UPPER(p.[parameter_mode]) ELSE 'IN' END AS [parameter_mode],
    p.[datatype] AS [datatype],
    p.[data_length] AS [data_length],
    p.[description] AS [description]
    {customPropertySelect}
FROM [import_parameters] AS p
WHERE (p.[error_failed] IS NULL OR p.[error_failed] = 0)
    AND p.[database_name] = '{EscapedDatabaseName}'
    AND UPPER(p.[object_object_type]) IN ({SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable()})
    {filter}";
        }

        /// <summary>
        /// The interface tables hold no dependencies.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // An empty query makes the reader report success with no dependencies.
            yield return string.Empty;
        }
    }
}
