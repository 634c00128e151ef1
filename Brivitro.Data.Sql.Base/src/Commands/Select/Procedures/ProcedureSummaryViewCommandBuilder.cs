/*
 * Builds the text of a procedure summary query by appending fixed SQL fragments, each followed by
 * a newline, to one StringBuilder and returning the same builder so calls can be chained.
 * GetCommandString hands back whatever has been appended so far. A query takes one of two shapes.
 * In the first, FromDomain or FromArea restrict rows through a link join. In the second,
 * FromNested is followed by WhereDomainNested or WhereAreaNested, which restrict through a
 * subquery. The fragments reference @not_status, @domain_id, @area_id, @object_type and
 * @documentation_id, which the builder never binds.
 */
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    /// <summary>
    /// Fluent builder for the procedure summary query; clauses are appended in call order, so
    /// callers must chain select, from, where, documentation filter, then order by.
    /// </summary>
    internal class ProcedureSummaryViewCommandBuilder
    {
        /// <summary>
        /// This is the builder's only state, and it is only ever appended to. One instance
        /// therefore yields one query, and calling a method twice repeats its fragment in the
        /// output.
        /// </summary>
        private readonly StringBuilder sb;

        internal ProcedureSummaryViewCommandBuilder()
        {
            this.sb = new StringBuilder();
        }

        internal ProcedureSummaryViewCommandBuilder SelectColumns()
        {
            sb.AppendLine(SelectColumnsInternal());
            return this;
        }

        internal ProcedureSummaryViewCommandBuilder FromDomain()
        {
            sb.AppendLine(FromDomainInternal());
            return this;
        }

        internal ProcedureSummaryViewCommandBuilder FromArea()
        {
            sb.AppendLine(FromAreaInternal());
            return this;
        }

        internal ProcedureSummaryViewCommandBuilder FromNested()
        {
            sb.AppendLine(FromNestedInternal());
            return this;
        }

        /// <summary>
        /// Emits the WHERE clause, so a following WhereDocumentation must be called with true to
        /// append AND rather than a second WHERE.
        /// </summary>
        internal ProcedureSummaryViewCommandBuilder WhereDomainNested()
        {
            sb.AppendLine(WhereDomainNestedInternal());
            return this;
        }

        internal ProcedureSummaryViewCommandBuilder WhereAreaNested()
        {
            sb.AppendLine(WhereAreaNestedInternal());
            return this;
        }

        /// <summary>
        /// Pass true when a WHERE clause was already emitted (nested variants), false after
        /// FromDomain or FromArea, which filter in their joins and leave no WHERE.
        /// </summary>
        internal ProcedureSummaryViewCommandBuilder WhereDocumentation(bool appendCondition)
        {
            sb.AppendLine(WhereDocumentationInternal(appendCondition));
            return this;
        }

        /// <summary>
        /// The ORDER BY fragment ends with a semicolon, so this must be the last call; any fragment
        /// appended after it lands past the end of the statement.
        /// </summary>
        internal ProcedureSummaryViewCommandBuilder OrderBy()
        {
            sb.AppendLine(OrderByInternal());
            return this;
        }

        /// <summary>
        /// Returns the text as accumulated, without checking that the fragments were added in a
        /// valid order or that any were added at all; an unused builder returns an empty string.
        /// </summary>
        internal string GetCommandString()
        {
            return sb.ToString();
        }

        private static string SelectColumnsInternal()
        {
            // The last real column has no trailing comma and is followed directly by the braced
            // placeholder. For the SELECT to stay valid, whatever replaces that placeholder must
            // be empty or begin with its own comma. The columns also read from [linked_sources]
            // and [lsd], so this fragment needs one of the three From fragments, all of which join
            // both.
            return
                @"SELECT [procedures].[database_id],
            [databases].[type] AS [database_type],
            [databases].[class] AS [database_class],
            [databases].[title] AS [database_title],
            [databases].[multiple_schemas] AS [database_multiple_schemas],
            [databases].[show_schema] AS [database_show_schema],
            [databases].[show_schema_override] AS [database_show_schema_override],
            [databases].[name] AS [database_name],
            [databases].[host] AS [database_host],
            [procedures].[dbms_last_modification_date],
            [procedures].[dbms_creation_date],
            [procedures].[name],
            [procedures].[object_type],
            COALESCE([procedures].[subtype],[procedures].[object_type]) AS [subtype],
            [procedures].[procedure_id] AS [id],
            [procedures].[synchronized_by],
            [procedures].[modified_by],
            [procedures].[creation_date],
            [procedures].[created_by],
            [procedures].[last_modification_date],
            [procedures].[schema],
            [procedures].[status],
            [procedures].[synchronization_date],
            [procedures].[title],
            NULL AS [location],
            [procedures].[source],
            NULL AS [external_id],
            [procedures].[linked_source_id],
            [linked_sources].[database_id] AS [linked_source_database],
            [linked_sources].[name] AS [linked_source_name],
            [linked_sources].[source] AS [linked_source_source],
            [lsd].[type] AS [linked_source_database_type]
            {@CUSTOM_PARAMETER_CUSTOM_FIELDS}";
        }
        private static string FromDomainInternal()
        {
            // The status filter sits in the join, so when @not_status is NULL no status filter
            // applies. Otherwise a NULL status compares as an empty string. For example, with
            // @not_status = 'D', a row with status NULL becomes '' <> 'D' and is kept, while a row
            // with status 'D' is dropped.
            return
                @"FROM [procedures]
            INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
                AND (@not_status IS NULL OR COALESCE([procedures].[status], '') <> @not_status)
            INNER JOIN [domain_links] [dl] ON [procedures].[procedure_id] = [dl].[object_id]
	        AND [dl].[domain_id] = @domain_id AND [dl].[object_type] = @object_type
            LEFT JOIN [linked_sources] ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]
            LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
        }

        private static string FromAreaInternal()
        {
            // Mirrors the domain variant through [area_links]. Only procedures linked directly to
            // the single @area_id match; child areas are not reached, unlike with WhereAreaNested.
            return
                @"FROM [procedures]
            INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
                AND (@not_status IS NULL OR COALESCE([procedures].[status], '') <> @not_status)
            INNER JOIN [area_links] [al] ON [procedures].[procedure_id] = [al].[object_id]
	        AND [al].[area_id] = @area_id AND [al].[object_type] =  @object_type
            LEFT JOIN [linked_sources] ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]
            LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
        }

        /// <summary>
        /// Carries no link join; the nested WHERE clauses supply the domain or area restriction.
        /// </summary>
        private static string FromNestedInternal()
        {
            // The status filter is the same as in the other From fragments, but there is no link
            // join here, so without a following nested WHERE every procedure in every database
            // would be returned.
            return
                @"FROM [procedures]
		INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
            AND (@not_status IS NULL OR COALESCE([procedures].[status], '') <> @not_status)
        LEFT JOIN [linked_sources] ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]
        LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
        }

        private static string WhereDomainNestedInternal()
        {
            // A procedure qualifies if it is linked to the domain itself or to any area whose
            // domain_id is that domain. UNION removes ids found through both routes, and
            // @object_type is checked in each branch so links of other object types are ignored.
            return
                @"WHERE [procedures].[procedure_id] IN (
		SELECT [dl].[object_id]
		FROM [domain_links] [dl]
		INNER JOIN [domains] [d] ON [d].[domain_id] = [dl].[domain_id]
		WHERE [dl].[object_type] = @object_type AND [d].[domain_id] = @domain_id
		UNION
		SELECT [al].[object_id]
		FROM [area_links] [al]
		INNER JOIN [areas] [a] ON [a].[area_id] = [al].[area_id]
		WHERE [al].[object_type] = @object_type AND [a].[domain_id] = @domain_id
	)";
        }

        /// <summary>
        /// Covers the area and at most two levels of descendants (children and grandchildren);
        /// links on deeper areas are not included.
        /// </summary>
        private static string WhereAreaNestedInternal()
        {
            // For example, with @area_id 5, child 7, grandchild 9 and great-grandchild 11, links
            // on 5, 7 and 9 count but links on 11 do not. DISTINCT keeps each object_id once when
            // it is linked to several of these areas.
            return
                @"WHERE [procedures].[procedure_id] IN (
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

        private static string WhereDocumentationInternal(bool appendCondition)
        {
            // The appended condition only narrows to one database; the leading spaces affect only
            // the layout of the generated text.
            return (appendCondition
                ? @"      AND [procedures].[database_id] = @documentation_id"
                : @"     WHERE [procedures].[database_id] = @documentation_id");
        }

        /// <summary>
        /// Schema sorts first only when show_schema_override is 1, or is NULL with show_schema 1;
        /// AND binds tighter than OR, giving exactly that reading. Otherwise the key is NULL and
        /// rows sort by name alone.
        /// </summary>
        private static string OrderByInternal()
        {
            // Rows whose schema key is NULL sort by name alone, while rows that show a schema are
            // grouped by schema and then by name.
            return
                @"       ORDER BY CASE
               WHEN [databases].[show_schema_override] = 1
                    OR [databases].[show_schema_override] IS NULL
                    AND [databases].[show_schema] = 1
               THEN [procedures].[schema]
               ELSE NULL
           END,
           [procedures].[name];";
        }

    }
}
