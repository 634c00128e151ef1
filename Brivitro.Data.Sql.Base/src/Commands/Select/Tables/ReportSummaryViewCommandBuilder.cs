/*
 * Builds the text of a SQL SELECT over reports joined to their databases by appending fragments,
 * in call order, to one shared StringBuilder, each followed by a newline; every fluent method
 * returns the same builder. A caller either picks FromDomain or FromArea, which filter by joining
 * a link table, or picks FromNested followed by WhereDomainNested or WhereAreaNested. An optional
 * WhereDocumentation and then OrderBy follow, and GetCommandString returns the result. The
 * @-parameters and the custom-fields placeholder are left in the text for the caller to supply.
 */
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    internal class ReportSummaryViewCommandBuilder
    {
        /// <summary>
        /// Nothing clears this buffer, so calling a method twice repeats its fragment, and the call
        /// order becomes the clause order.
        /// </summary>
        private readonly StringBuilder sb;
        internal ReportSummaryViewCommandBuilder()
        {
            sb = new StringBuilder();
        }

        /// <summary>
        /// Call this first, since it supplies the SELECT keyword that every later fragment extends.
        /// </summary>
        internal ReportSummaryViewCommandBuilder SelectColumns()
        {
            sb.AppendLine(SelectColumnsInternal());
            return this;
        }

        internal ReportSummaryViewCommandBuilder FromDomain()
        {
            sb.AppendLine(FromDomainInternal());
            return this;
        }

        internal ReportSummaryViewCommandBuilder FromArea()
        {
            sb.AppendLine(FromAreaInternal());
            return this;
        }

        internal ReportSummaryViewCommandBuilder FromNested()
        {
            sb.AppendLine(FromNestedInternal());
            return this;
        }

        internal ReportSummaryViewCommandBuilder WhereDomainNested()
        {
            sb.AppendLine(WhereDomainNestedInternal());
            return this;
        }

        internal ReportSummaryViewCommandBuilder WhereAreaNested()
        {
            sb.AppendLine(WhereAreaNestedInternal());
            return this;
        }

		internal ReportSummaryViewCommandBuilder WhereDocumentation(bool appendCondition)
		{
			sb.AppendLine(WhereDocumentationInternal(appendCondition));
			return this;
		}

		internal ReportSummaryViewCommandBuilder OrderBy()
		{
			sb.AppendLine(OrderByInternal());
			return this;
		}

		/// <summary>
		/// Returns the accumulated text without substituting the custom-fields placeholder or any
		/// parameter.
		/// </summary>
		internal string GetCommandString()
        {
            return sb.ToString();
        }

        /// <summary>
        /// The linked_source columns are always NULL here so the result has the same shape as other
        /// summary queries that fill them.
        /// </summary>
        private static string SelectColumnsInternal()
        {
            // report_id is returned as id, and subtype falls back to object_type when null. The
            // placeholder follows the last column with no comma between them.
            return @"SELECT [reports].[database_id],
       [databases].[type] AS [database_type],
       [databases].[title] AS [database_title],
       [databases].[class] AS [database_class],
       [databases].[multiple_schemas] AS [database_multiple_schemas],
       [databases].[show_schema] AS [database_show_schema],
       [databases].[show_schema_override] AS [database_show_schema_override],
       [databases].[name] AS [database_name],
       [databases].[host] AS [database_host],
       [reports].[dbms_creation_date],
       [reports].[dbms_last_modification_date],
       [reports].[name],
       [reports].[object_type],
       COALESCE([reports].[subtype],[reports].[object_type]) AS [subtype],
       [reports].[schema],
       [reports].[status],
       [reports].[synchronized_by],
       [reports].[modified_by],
       [reports].[creation_date],
       [reports].[created_by],
       [reports].[synchronization_date],
       [reports].[report_id] AS [id],
       [reports].[title],
       [reports].[location],
       [reports].[source],
       [reports].[last_modification_date],
       [reports].[external_id],
       NULL AS [linked_source_id],
       NULL AS [linked_source_database],
       NULL AS [linked_source_name],
       NULL AS [linked_source_source],
       NULL AS [linked_source_database_type]
       {@CUSTOM_PARAMETER_CUSTOM_FIELDS}";
        }

        private static string FromDomainInternal()
        {
            // When @not_status is NULL, no status filter applies. Otherwise a NULL status compares
            // as '', so with @not_status 'x' a report with status 'x' is dropped but one with NULL
            // status is kept. The link join keeps only reports tied directly to @domain_id.
            return @"FROM [reports]
        INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
            AND (@not_status IS NULL OR COALESCE([reports].[status], '') <> @not_status)
        INNER JOIN [domain_links] [dl] ON [reports].[report_id] = [dl].[object_id]
            AND [dl].[domain_id] = @domain_id AND [dl].[object_type] = @object_type";
        }

        private static string FromAreaInternal()
        {
            // Same status rule as the domain variant. Only reports linked directly to @area_id
            // match, not those in its child areas. No WHERE is produced, so WhereDocumentation
            // takes false here.
            return @"FROM [reports]
        INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
            AND (@not_status IS NULL OR COALESCE([reports].[status], '') <> @not_status)
        INNER JOIN [area_links] [al] ON [reports].[report_id] = [al].[object_id]
            AND [al].[area_id] = @area_id AND [al].[object_type] = @object_type";
        }

        private static string FromNestedInternal()
        {
            // Has no link join, so it relies on a following nested WHERE fragment to narrow the
            // reports.
            return @"FROM [reports]
       INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
           AND (@not_status IS NULL OR COALESCE([reports].[status], '') <> @not_status)";
        }

        private static string WhereDomainNestedInternal()
        {
            // A report matches if it is linked to the domain itself or to any area whose domain_id
            // is @domain_id.
            return @"WHERE [reports].[report_id] IN (
		SELECT [dl].[object_id]
		FROM [domain_links] [dl]
		INNER JOIN [domains] [d] ON [d].[domain_id] = [dl].[domain_id]
		WHERE [dl].[object_type] = @object_type AND [d].[domain_id] = @domain_id
		UNION
		SELECT [al].[object_id]
		FROM [area_links] [al]
		INNER JOIN [areas] [a] ON [a].[area_id] = [al].[area_id]
		WHERE [al].[object_type] = @object_type AND [a].[domain_id] = @domain_id)";
        }

        /// <summary>
        /// Limited to the area, its children and grandchildren; deeper areas are ignored.
        /// </summary>
        private static string WhereAreaNestedInternal()
        {
            // For area 5 with child 8 and grandchild 12, links to 5, 8 and 12 all match; a child
            // of 12 does not.
            return @"WHERE [reports].[report_id] IN (
		SELECT DISTINCT object_id
		FROM [area_links] [links]
		WHERE [links].[object_type] = @object_type and [links].[area_id] in
		-- id poziomu 1
		((SELECT [a1].[area_id] FROM [areas] [a1] where [a1].[area_id] = @area_id)
		UNION
		-- id poziomu 2
		(SELECT [a2].[area_id] FROM [areas] [a2] where [a2].parent_area_id = @area_id)
		UNION
		-- id poziomu 3
		(SELECT [a3].[area_id]
		FROM [areas] [a2]
		INNER JOIN [areas] [a3] on [a2].[area_id] = [a3].[parent_area_id]
		WHERE [a2].[parent_area_id] = @area_id))
		)";
        }

		/// <summary>
		/// Pass true when a WHERE clause already exists (nested variants) so this adds AND, and
		/// false after a direct From, which has no WHERE. A wrong flag yields invalid SQL.
		/// </summary>
		private static string WhereDocumentationInternal(bool appendCondition)
		{
			// For example, after FromNested plus WhereAreaNested, true gives "AND
			// [reports].[database_id] = @documentation_id".
			return appendCondition ? "  AND [reports].[database_id] = @documentation_id" : "WHERE [reports].[database_id] = @documentation_id";
		}

		/// <summary>
		/// AND binds before OR, so schema is used when the override is 1, or when the override is
		/// NULL and show_schema is 1; otherwise every row sorts by NULL schema first and then by
		/// name. Must be the last fragment since it ends with a semicolon.
		/// </summary>
		private static string OrderByInternal()
		{
			// For example, override 0 gives NULL for every row of that database, so those rows
			// order by name alone, while override NULL with show_schema 1 orders by schema and
			// then name.
			return
@"ORDER BY CASE
             WHEN [databases].[show_schema_override] = 1
                  OR [databases].[show_schema_override] IS NULL
                  AND [databases].[show_schema] = 1
             THEN [reports].[schema]
             ELSE NULL
         END,
         [reports].[name];";
		}
	}
}
