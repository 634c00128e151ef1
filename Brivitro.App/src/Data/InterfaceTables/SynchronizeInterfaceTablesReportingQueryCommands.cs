/*
 * Builds the SQL text that reads a reporting source's staged metadata out of the import tables:
 * data sets from [import_tables], reports, dashboards and visualizations from [import_reports],
 * and their columns, parameters, relations and keys from the matching tables. Every query skips
 * rows flagged in error_failed and keeps only rows whose database_name equals the quote-escaped
 * DatabaseNameToImport. Each query then appends a filter clause from SynchronizeParameters.Filter
 * and custom field columns from GetCustomFieldsSelect. GetObjectsQuery extends the inherited
 * object list with the report queries, while views, procedures, functions and dependencies each
 * yield a single empty string. The query methods are iterators, so their SQL is built only when
 * the caller enumerates them.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.QueryCommands;
using ImportFilter = Brivitro.Import.ImportFilter;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.InterfaceTables
{
    /// <summary>
    /// Overrides the inherited query builders for a source whose objects are data sets and report
    /// items. The state it reads (SynchronizeParameters, DatabaseNameToImport, IncludedTypes,
    /// RestrictionsForTables) is not declared here and comes from the base class.
    /// </summary>
    public class SynchronizeInterfaceTablesReportingQueryCommands : SynchronizeInterfaceTablesQueryCommands
	{
		public SynchronizeInterfaceTablesReportingQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
		{
		}

		/// <summary>
		/// Doubles every single quote so the name can sit inside the '...' literals of the queries
		/// below; for example O'Brien becomes O''Brien. A null DatabaseNameToImport stays null and
		/// is interpolated as an empty string.
		/// </summary>
		private string EscapedDatabaseName => DatabaseNameToImport?.Replace("'", "''");

        public override List<ImportQuery> GetObjectsQuery()
        {
            // The inherited list is extended in place and returned. The base entries therefore
            // come first, and the report queries follow in the order GetReportsQuery yields them.
            var importsQuery = base.GetObjectsQuery();
			// If none of the three report types is included, the list from the base call is
			// returned unchanged.
			if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Report)
				|| IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Dashboard)
				|| IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Visualization))
            {
                // All report, dashboard and visualization queries are tagged as Report imports.
                // They are added when any one of the three types is included, and the per-type
                // filters inside GetReportsQuery do the narrowing.
                GetReportsQuery().ForEach(x => importsQuery.Add(new ImportQuery(FilterObjectTypeEnum.FilterObjectType.Report, x)));
            }

            return importsQuery;
        }

		/// <summary>
		/// Yields one query, for data sets only. Its column names match the report queries, and
		/// url, embed_url and folder_external_id are NULL here where the report queries read them
		/// from import_reports.
		/// </summary>
		public override IEnumerable<string> GetTablesQuery()
		{
			// Restricts data sets by the user's schema and name rules, and the clause starts with
			// AND. A missing schema is compared as an empty string so it matches the schema column
			// returned below.
			string tableFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Dataset,
				"COALESCE(t.[table_schema], '')", "t.[table_name]");

			// Only custom fields mapped to a source property are selected. Blank mappings are
			// dropped so they never produce an empty column expression.
			List<IDocumentationCustomFieldRow> objectsCustomPropertyForQueries =
				SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// The result is spliced right after the last fixed column with no comma between them,
			// so any text it returns has to bring its own leading comma. Its alias "t" must match
			// the FROM alias of the query.
			string customPropertySelect =
				GetCustomFieldsSelect("t", objectsCustomPropertyForQueries);

			// UPPER makes the type test case-insensitive, so 'Dataset' and 'DATASET' both match. A
			// row with error_failed = 1 is skipped, while NULL or 0 passes. The filter clause goes
			// last because it begins with its own AND.
			yield return $@"
                        SELECT 
                            t.[table_name] AS [name],
                            COALESCE(t.[table_schema], '') AS [schema],
                            t.[database_name] AS [database_name],
                            t.[object_type] AS [type],
                            t.[object_subtype] AS [subtype],
                            t.[language] AS [language],
                            t.[location] AS [location],
                            t.[description] AS [description],
                            t.[definition] AS [definition],
                            t.[dbms_created] AS [create_date],
                            t.[dbms_last_modified] AS [modify_date],
                            NULL AS [function_type],
                            t.[external_id] AS [external_id],
                            NULL as [url],
                            NULL as [embed_url],
                            NULL as [folder_external_id]
                            {customPropertySelect}
                        FROM
                            [import_tables] AS t
                        WHERE 
                            (t.[error_failed] IS NULL OR t.[error_failed] = 0)
                            AND UPPER(t.object_type) = 'DATASET'
                            AND t.[database_name] = '{EscapedDatabaseName}' 
                            {tableFilterString}";
		}

		/// <summary>
		/// This source has no views, procedures, functions or dependencies. An empty string stands
		/// for the query in each of these cases.
		/// </summary>
		public override IEnumerable<string> GetViewsQuery()
		{
			// This yields one element rather than none, so a caller enumerating the result sees
			// exactly one query string, and that string is empty.
			yield return string.Empty;
		}

		public override IEnumerable<string> GetProceduresQuery()
		{
			yield return string.Empty;
		}

		public override IEnumerable<string> GetFunctionsQuery()
		{
			yield return string.Empty;
		}

		public override IEnumerable<string> DependenciesQuery()
		{
			yield return string.Empty;
		}

		/// <summary>
		/// Reads the columns of report items rather than data sets. The object type must be in the
		/// reports-table list or in the list of report types kept in the tables table.
		/// </summary>
		public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
		{
			List<IDocumentationCustomFieldRow> objectsColumnPropertyForQueries =
				SynchronizeParameters.ObjectsCustomFields.ColumnsCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// The alias "c" is the one given to import_columns in the FROM clause below, which the
			// spliced custom field columns refer to.
			string customPropertySelect = GetCustomFieldsSelect("c", objectsColumnPropertyForQueries);

			// Column rows are filtered with the Report rules rather than the DataSet rules, so
			// only the report filter narrows which objects' columns are read.
			string objectFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Report,
				"COALESCE(c.object_schema, '')", "c.object_name");

			// constraint_type is 'P' when is_identity is '1' and NULL otherwise, since the CASE
			// has no ELSE. The two type lists are joined by a comma inside a single IN (...), so
			// each helper has to return a non-empty list. The filter clause sits inside the
			// parentheses opened before UPPER, so its leading AND joins the type test. Rows are
			// sorted by column_level, ascending by default.
			yield return $@"SELECT 
                    c.[object_external_id],
                    c.[database_name] AS [database_name],
                    c.[object_name] AS [table_name],
                    COALESCE(c.[object_schema], '') AS [table_schema],
                    c.[column_name] AS [name],
                    c.[ordinal_position] AS [position],
                    c.[datatype] AS [datatype],
                    c.[description] AS [description],
                    c.[object_object_type] AS [object_object_type],
                    CASE c.[is_identity] WHEN '1' THEN 'P' END AS [constraint_type],
                    c.[nullable] AS [nullable],
                    c.[default_value] AS [default_value],
                    c.[is_identity] AS [is_identity],
                    c.[is_computed] AS [is_computed],
                    c.[computed_formula] AS [computed_formula],
                    c.[data_length] AS [data_length],
                    c.[column_path] AS [path],
                    c.[column_level] AS [level],
                    c.[column_external_id],
                    c.[column_parent_external_id],
                    UPPER(c.[item_type]) AS [type]
                    {customPropertySelect}
                    FROM [import_columns] AS c
                    WHERE (c.[error_failed] IS NULL OR c.[error_failed] = 0) 
                        AND c.[database_name] = '{EscapedDatabaseName}'
                        AND (UPPER(c.[object_object_type]) IN ({SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable()}
                        ,{SharedObjectTypeEnum.GetListOfReportTypesStoredInTablesTable()}) {objectFilterString})
                    ORDER BY c.[column_level]";
		}


		/// <summary>
		/// Reads the parameters of report items whose type is in the reports-table list only.
		/// Unlike ColumnsQuery, report types kept in the tables table are not included.
		/// </summary>
		public override IEnumerable<string> ParametersQuery(bool getComputedFormula = true)
		{
			List<IDocumentationCustomFieldRow> objectsParameterPropertyForQueries =
				SynchronizeParameters.ObjectsCustomFields.ParametersCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// The alias "p" matches import_parameters in the FROM clause below.
			string customPropertySelect = GetCustomFieldsSelect("p", objectsParameterPropertyForQueries);

			// As with columns, the Report rules narrow the parameter rows, matched on the owning
			// object's schema and name.
			string objectFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Report,
				"COALESCE(p.object_schema, '')", "p.object_name");

			// parameter_mode is normalized to upper case when it is IN, OUT or INOUT, and becomes
			// 'IN' otherwise. For example, 'out' gives 'OUT', while 'RETURN' or NULL gives 'IN',
			// because UPPER(NULL) IN (...) is not true and falls to ELSE. The filter clause closes
			// inside the same parentheses as the type test.
			yield return $@"SELECT
                    p.[object_external_id] AS [procedure_external_id],
                    p.[database_name] AS [database_name],
                    p.[object_name] AS [procedure_name],
                    COALESCE(p.[object_schema], '') AS [procedure_schema],
                    p.[parameter_name] AS [name],
                    p.[ordinal_position] AS [position],
                    p.[object_object_type] AS [object_object_type],
                    CASE 
                        WHEN UPPER(p.[parameter_mode]) IN ('IN', 'OUT', 'INOUT') 
                            THEN UPPER(p.[parameter_mode])
                        ELSE 'IN'
                        END AS [parameter_mode],
                    p.[datatype] AS [datatype],
                    p.[data_length] AS [data_length],
                    p.[description] AS [description]
                    {customPropertySelect}
                    FROM [import_parameters] AS p
                    WHERE (p.[error_failed] IS NULL OR p.[error_failed] = 0) 
                        AND p.[database_name] = '{EscapedDatabaseName}'
                        AND (UPPER(p.[object_object_type]) IN ({SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable()})
                    {objectFilterString})";
		}

		/// <summary>
		/// Public so that GetObjectsQuery can tag its output. It yields four queries over
		/// import_reports that share the same columns and custom fields. They differ only in the
		/// type test, in whether type is a constant or the stored value, and in which filter they
		/// append.
		/// </summary>
		public IEnumerable<string> GetReportsQuery()
		{
			// The three filters use identical schema and name expressions and differ only in the
			// object type whose rules they apply. A missing report_schema is compared as ''.
			string reportFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Report,
				"COALESCE(ir.[report_schema], '')", "ir.[report_name]");

            string dashboardFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Dashboard,
                "COALESCE(ir.[report_schema], '')", "ir.[report_name]");

            string visualizationFilterString = SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Visualization,
				"COALESCE(ir.[report_schema], '')", "ir.[report_name]");

			List<IDocumentationCustomFieldRow> objectsReportsCustomProperties =
				SynchronizeParameters.ObjectsCustomFields.ReportsCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// Built once and spliced into all four queries, each of which aliases import_reports
			// as ir. In the first query a row whose object_type is NULL is not returned, because
			// UPPER(NULL) NOT IN (...) is unknown rather than true.
			string cfSelect = GetCustomFieldsSelect("ir", objectsReportsCustomProperties);

			// The first of four queries. It reads every row whose type is not in the reports-table
			// list and labels it REPORT whatever its stored object_type, so rows with an unlisted
			// type are still imported as reports.
			yield return $@"SELECT
                    ir.[external_id],
                    ir.[folder_external_id],
                    ir.[url],
                    ir.[embed_url],
                    ir.[report_name] AS [name],
                    COALESCE(ir.[report_schema], '') AS [schema],
                    ir.[database_name] AS [database_name],
                    'REPORT' AS [type],
                    ir.[object_subtype] AS [subtype],
                    ir.[language] AS [language],
                    ir.[description] AS [description],
                    ir.[definition] AS [definition],
                    ir.[dbms_created] AS [create_date],
                    ir.[dbms_last_modified] AS [modify_date],
                    NULL AS [function_type]
                    {cfSelect}
                    FROM [import_reports] AS ir
                    WHERE (ir.[error_failed] IS NULL OR ir.[error_failed] = 0) 
                        AND ir.[database_name] = '{EscapedDatabaseName}' 
                        AND UPPER(ir.[object_type]) NOT IN ({SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable()})
                    {reportFilterString}";

            // The next three queries select one object_type each. Each uses the filter built for
            // its own type, so a report filter does not narrow dashboards or visualizations.
            yield return $@"SELECT
                    ir.[external_id],
                    ir.[folder_external_id],
                    ir.[url],
                    ir.[embed_url],
                    ir.[report_name] AS [name],
                    COALESCE(ir.[report_schema], '') AS [schema],
                    ir.[database_name] AS [database_name],
                    ir.[object_type] AS [type],
                    ir.[object_subtype] AS [subtype],
                    ir.[language] AS [language],
                    ir.[description] AS [description],
                    ir.[definition] AS [definition],
                    ir.[dbms_created] AS [create_date],
                    ir.[dbms_last_modified] AS [modify_date],
                    NULL AS [function_type]
                    {cfSelect}
                    FROM [import_reports] AS ir
                    WHERE (ir.[error_failed] IS NULL OR ir.[error_failed] = 0)
                      AND UPPER(ir.[object_type]) = 'REPORT'
                      AND ir.[database_name] = '{EscapedDatabaseName}'
                      {reportFilterString}";

            // Dashboards keep their stored object_type as [type], and only the dashboard filter
            // narrows them.
            yield return $@"SELECT
                    ir.[external_id],
                    ir.[folder_external_id],
                    ir.[url],
                    ir.[embed_url],
                    ir.[report_name] AS [name],
                    COALESCE(ir.[report_schema], '') AS [schema],
                    ir.[database_name] AS [database_name],
                    ir.[object_type] AS [type],
                    ir.[object_subtype] AS [subtype],
                    ir.[language] AS [language],
                    ir.[description] AS [description],
                    ir.[definition] AS [definition],
                    ir.[dbms_created] AS [create_date],
                    ir.[dbms_last_modified] AS [modify_date],
                    NULL AS [function_type]
                    {cfSelect}
                    FROM [import_reports] AS ir
                    WHERE (ir.[error_failed] IS NULL OR ir.[error_failed] = 0)
                      AND UPPER(ir.[object_type]) = 'DASHBOARD'
                      AND ir.[database_name] = '{EscapedDatabaseName}'
                      {dashboardFilterString}";

            // Visualizations keep their stored object_type as [type], and only the visualization
            // filter narrows them.
            yield return $@"SELECT
                    ir.[external_id],
                    ir.[folder_external_id],
                    ir.[url],
                    ir.[embed_url],
                    ir.[report_name] AS [name],
                    COALESCE(ir.[report_schema], '') AS [schema],
                    ir.[database_name] AS [database_name],
                    ir.[object_type] AS [type],
                    ir.[object_subtype] AS [subtype],
                    ir.[language] AS [language],
                    ir.[description] AS [description],
                    ir.[definition] AS [definition],
                    ir.[dbms_created] AS [create_date],
                    ir.[dbms_last_modified] AS [modify_date],
                    NULL AS [function_type]
                    {cfSelect}
                    FROM [import_reports] AS ir
                    WHERE (ir.[error_failed] IS NULL OR ir.[error_failed] = 0)
                      AND UPPER(ir.[object_type]) = 'VISUALIZATION'
                      AND ir.[database_name] = '{EscapedDatabaseName}'
                      {visualizationFilterString}";
        }

        /// <summary>
        /// Yields one query of foreign-key column pairs. Both database name columns are NULL, since
        /// every row is already limited to the one database being imported. update_rule and
        /// delete_rule are NULL as well.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
		{
			List<IDocumentationCustomFieldRow> objectsRelationPropertyForQueries =
				SynchronizeParameters.ObjectsCustomFields.RelationsCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// The alias "r" matches import_tables_foreign_keys_columns in the FROM clause below.
			string customPropertySelect = GetCustomFieldsSelect("r", objectsRelationPropertyForQueries);

			// Both sides receive RestrictionsForTables and the data set rules. Each compares a
			// missing schema as '', matching the COALESCE in the selected columns.
			string fkFilterString = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Dataset,
				"COALESCE(r.[foreign_table_schema], '')", "r.[foreign_table_name]");
			string pkFilterString = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Dataset,
				"COALESCE(r.[primary_table_schema], '')", "r.[primary_table_name]");
			// The foreign-key side is built with no leading operator and the primary-key side with
			// "OR", and the two are joined under "AND". A relation is therefore kept when either
			// its foreign table or its referenced table passes the data set filter.
			string objectFilterString = ImportFilter.FilterRulesCollection.CombineRelationsFilter(fkFilterString, pkFilterString, "AND");

			// The combined filter follows the database test. Whatever it adds is ANDed onto the
			// error and database conditions.
			yield return $@"
                        SELECT
                            r.[key_name] AS [name],
                            NULL AS [fk_table_database_name],
                            COALESCE(r.[foreign_table_schema], '') AS [fk_table_schema],
                            r.[foreign_table_name] AS [fk_table_name],
                            r.[foreign_column_name] AS [fk_column],
                            r.[foreign_column_path] AS [fk_column_path],
                            NULL AS [ref_table_database_name],
                            COALESCE(r.[primary_table_schema], '') AS [ref_table_schema],
                            r.[primary_table_name] AS [ref_table_name],
                            r.[primary_column_name] AS [ref_column],
                            r.[primary_column_path] AS [ref_column_path],
                            r.[column_pair_order] AS [ordinal_position],
                            r.[description] AS [description],
                            NULL AS [update_rule],
                            NULL AS [delete_rule]
                            {customPropertySelect}
                        FROM 
                            [import_tables_foreign_keys_columns] AS r
                        WHERE	
                            (r.[error_failed] IS NULL OR r.[error_failed] = 0) 
                            AND r.[database_name] = '{EscapedDatabaseName}'
                            {objectFilterString}";
		}

		/// <summary>
		/// Yields one query of primary and unique key columns taken from
		/// import_tables_keys_columns, one row per key column with its order and path.
		/// </summary>
		public override IEnumerable<string> UniqueConstraintsQuery()
		{
			List<IDocumentationCustomFieldRow> objectsKeysPropertyForQueries =
				SynchronizeParameters.ObjectsCustomFields.KeysCustomFields
				.Where(x => !String.IsNullOrWhiteSpace(x.ExtendedPropertyForQueries))
				.ToList();
			// The alias "c" matches import_tables_keys_columns in the FROM clause below.
			string customPropertySelect = GetCustomFieldsSelect("c", objectsKeysPropertyForQueries);

			// Key columns are filtered by the data set rules together with RestrictionsForTables,
			// so keys are read only for tables within scope.
			string objectFilterString = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Dataset,
				"COALESCE(c.table_schema, '')", "c.table_name");

			// key_type is mapped case-insensitively: 'pk' or 'PK' gives 'P', and any other value,
			// NULL included, gives 'U'. For example, 'UNIQUE' becomes 'U'. The disabled flag is
			// passed through unchanged.
			yield return $@"
                        SELECT
                            c.[database_name] AS [database_name],
                            COALESCE(c.[table_schema], '') AS [table_schema],
                            c.[table_name] AS [table_name],
                            c.[key_name] AS [name],
                            CASE UPPER(c.[key_type])
                                WHEN 'PK' then 'P'
                                ELSE 'U'
                            END AS [type],
                            c.[column_name] AS [column_name],
                            c.[column_order] AS [column_ordinal],
                            c.[column_path] AS [column_path],
                            c.[description] AS [description],
                            c.[disabled] AS [disabled]
                            {customPropertySelect}
                        FROM 
                            [import_tables_keys_columns] AS c
                        WHERE 
                            (c.[error_failed] IS NULL OR c.[error_failed] = 0) 
                            AND c.[database_name] = '{EscapedDatabaseName}'
                            {objectFilterString}";
		}
	}
}
