/*
 * Builds the text of a SQL query that lists lookups together with fields of the database each one
 * belongs to, limited to a domain or an area. Each fluent method appends one fixed fragment and
 * returns the same builder, so the order of calls is the order of the clauses: the select list,
 * one FROM variant, an optional nested WHERE, an optional documentation filter, and the ordering
 * last.
 */
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Lookups;
internal class LookupSummaryViewCommandBuilder
{
    /// <summary>
    /// Collects fragments in call order; AppendLine ends each one with a line break, so adjacent
    /// clauses never run together.
    /// </summary>
    private readonly StringBuilder sb;

    internal LookupSummaryViewCommandBuilder()
    {
        sb = new StringBuilder();
    }

    internal LookupSummaryViewCommandBuilder SelectColumns()
    {
        sb.AppendLine(SelectColumnsInternal());
        return this;
    }

    internal LookupSummaryViewCommandBuilder FromDomain()
    {
        sb.AppendLine(FromDomainInternal());
        return this;
    }

    internal LookupSummaryViewCommandBuilder FromArea()
    {
        sb.AppendLine(FromAreaInternal());
        return this;
    }

    internal LookupSummaryViewCommandBuilder FromNested()
    {
        sb.AppendLine(FromNestedInternal());
        return this;
    }

    internal LookupSummaryViewCommandBuilder WhereDomainNested()
    {
        sb.AppendLine(WhereDomainNestedInternal());
        return this;
    }

    internal LookupSummaryViewCommandBuilder WhereAreaNested()
    {
        sb.AppendLine(WhereAreaNestedInternal());
        return this;
    }

    /// <summary>
    /// Pass true when a WHERE clause is already present (after WhereDomainNested or
    /// WhereAreaNested) so the filter is joined with AND; pass false after FromDomain or FromArea,
    /// which have no WHERE, so the filter opens one.
    /// </summary>
    internal LookupSummaryViewCommandBuilder WhereDocumentation(bool appendCondition)
    {
        sb.AppendLine(WhereDocumentationInternal(appendCondition));
        return this;
    }

    internal LookupSummaryViewCommandBuilder OrderBy()
    {
        sb.AppendLine(OrderByInternal());
        return this;
    }

    /// <summary>
    /// Returns everything appended so far without clearing it, so calling it twice gives the same
    /// text.
    /// </summary>
    internal string GetCommandString() => sb.ToString();

    /// <summary>
    /// The list ends with a placeholder token rather than a column and has no comma before it, so
    /// the text only becomes valid SQL once that token is replaced, either by nothing or by text
    /// that brings its own leading comma.
    /// </summary>
    private static string SelectColumnsInternal() =>
        @"SELECT
			[databases].[database_id],
            [databases].[multiple_schemas] AS [database_multiple_schemas],
            [databases].[show_schema] AS [database_show_schema],
            [databases].[show_schema_override] AS [database_show_schema_override],
			[databases].[type] AS [database_type],
			[databases].[title] AS [database_title],
            [databases].[class] AS [database_class],
            [databases].[name] AS [database_name],
            [databases].[host] AS [database_host],
			[lookups].[name],
			[lookups].[title],
			[lookups].[lookup_id] AS [lookup_id],
			[lookups].[creation_date],
			[lookups].[created_by],
			[lookups].[last_modification_date],
			[lookups].[modified_by],
			[lookups].[workflow_status_id]
			{@CUSTOM_PARAMETER_CUSTOM_FIELDS}";

    private static string FromDomainInternal() =>
    @"FROM [lookups]
			LEFT OUTER JOIN [databases] ON [lookups].[database_id] = [databases].[database_id]
			INNER JOIN [domain_links] [dl] ON [lookups].[lookup_id] = [dl].[object_id]
			AND [dl].[domain_id] = @domain_id AND [dl].[object_type] = @object_type";

    private static string FromAreaInternal() =>
        @"FROM [lookups]
			LEFT OUTER JOIN [databases] ON [lookups].[database_id] = [databases].[database_id]
			INNER JOIN [area_links] [al] ON [lookups].[lookup_id] = [al].[object_id]
			AND [al].[area_id] = @area_id AND [al].[object_type] = @object_type";

    /// <summary>
    /// Joins no link table, so with this FROM the filtering comes from a nested WHERE; used alone,
    /// it would return every lookup.
    /// </summary>
    private static string FromNestedInternal() =>
        @"FROM [lookups]
            LEFT OUTER JOIN [databases] ON [lookups].[database_id] = [databases].[database_id]";

    private static string WhereDomainNestedInternal() =>
        @"WHERE [lookups].[lookup_id] IN (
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

    /// <summary>
    /// Covers only three levels below the given area. For example, with area 5 → child 7 →
    /// grandchild 9 → great-grandchild 11, links on 5, 7 and 9 match, but links on 11 do not.
    /// </summary>
    private static string WhereAreaNestedInternal() =>
    @"WHERE [lookups].[lookup_id] IN (
		    SELECT DISTINCT [object_id]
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
		    WHERE [a2].[parent_area_id] = @area_id)))";

    private static string WhereDocumentationInternal(bool appendCondition) =>
        appendCondition ? @"      AND [lookups].[database_id] = @documentation_id" :
                          @"     WHERE [lookups].[database_id] = @documentation_id";

    /// <summary>
    /// Ends with a semicolon, so nothing can be appended after it.
    /// </summary>
    private static string OrderByInternal() =>
    @"       ORDER BY [lookups].[name];";
}
