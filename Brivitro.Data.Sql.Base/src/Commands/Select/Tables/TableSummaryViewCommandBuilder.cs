/*
 * Builds the SQL SELECT text for a table summary view by appending fixed fragments to one
 * StringBuilder. Each public method adds its fragment as a new line and returns the same builder,
 * so calls chain. Callers must call in clause order: the columns, exactly one FROM fragment,
 * optional WHERE fragments, then ORDER BY and GetCommandString. Nothing checks this order, and a
 * wrong sequence simply yields invalid SQL. The fragments use the parameters @not_status,
 * @domain_id, @area_id, @object_type and @documentation_id, and leave the
 * {@CUSTOM_PARAMETER_CUSTOM_FIELDS} placeholder in the text unchanged.
 */
using System.Text;

namespace Brivitro.Data.Sql.Base.Commands.Select.Tables;

internal class TableSummaryViewCommandBuilder
{
    /// <summary>
    /// Holds all the text appended so far and is never cleared, so one builder instance produces
    /// exactly one command.
    /// </summary>
    private readonly StringBuilder sb;

    internal TableSummaryViewCommandBuilder()
    {
        this.sb = new StringBuilder();
    }

    internal TableSummaryViewCommandBuilder SelectColumns()
    {
        // AppendLine adds a line break after each fragment, so fragments do not run together.
        this.sb.AppendLine(SelectColumnsInternal());
        return this;
    }

    internal TableSummaryViewCommandBuilder FromDomain()
    {
        this.sb.AppendLine(FromDomainInternal());
        return this;
    }

    internal TableSummaryViewCommandBuilder FromArea()
    {
        this.sb.AppendLine(FromAreaInternal());
        return this;
    }

    internal TableSummaryViewCommandBuilder FromNested()
    {
        this.sb.AppendLine(FromNestedInternal());
        return this;
    }

    internal TableSummaryViewCommandBuilder WhereDomainNested()
    {
        this.sb.AppendLine(WhereDomainNestedInternal());
        return this;
    }

    internal TableSummaryViewCommandBuilder WhereAreaNested()
    {
        this.sb.AppendLine(WhereAreaNestedInternal());
        return this;
    }

    /// <summary>
    /// Pass true when a WHERE clause has already been emitted, which yields AND. Pass false when
    /// none exists, which yields WHERE. The wrong value produces either two WHERE keywords or a
    /// stray AND.
    /// </summary>
    internal TableSummaryViewCommandBuilder WhereDocumentation(bool appendCondition)
    {
        this.sb.AppendLine(WhereDocumentationInternal(appendCondition));
        return this;
    }

    internal TableSummaryViewCommandBuilder OrderBy()
    {
        this.sb.AppendLine(OrderByInternal());
        return this;
    }

    /// <summary>
    /// Returns the accumulated text without resetting it, so calling it again returns the same
    /// string.
    /// </summary>
    internal string GetCommandString() => this.sb.ToString();

    private static string SelectColumnsInternal()
    {
        // The [linked_sources] and [lsd] columns depend on joins that only the FROM fragments
        // create, so this fragment must be followed by one of them. The subtype column falls back
        // to object_type when subtype is NULL. No comma is added before the custom-fields
        // placeholder.
        return "       SELECT [tables].[database_id],\r\n           [databases].[type] AS [database_type],\r\n           [databases].[class] AS [database_class],\r\n           [databases].[title] AS [database_title],\r\n           [databases].[multiple_schemas] AS [database_multiple_schemas],\r\n           [databases].[show_schema] AS [database_show_schema],\r\n           [databases].[show_schema_override] AS [database_show_schema_override],\r\n           [databases].[name] AS [database_name],\r\n           [databases].[host] AS [database_host],\r\n           [tables].[dbms_creation_date],\r\n           [tables].[dbms_last_modification_date],\r\n           [tables].[name],\r\n           [tables].[object_type],\r\n           COALESCE([tables].[subtype],[tables].[object_type]) AS [subtype],\r\n           [tables].[schema],\r\n           [tables].[status],\r\n           [tables].[synchronized_by],\r\n           [tables].[modified_by],\r\n           [tables].[creation_date],\r\n           [tables].[created_by],\r\n           [tables].[synchronization_date],\r\n           [tables].[table_id] AS [id],\r\n           [tables].[title],\r\n           [tables].[location],\r\n           [tables].[source],\r\n           [tables].[last_modification_date],\r\n           [tables].[external_id],\r\n           [tables].[linked_source_id],\r\n           [linked_sources].[database_id] AS [linked_source_database],\r\n           [linked_sources].[name] AS [linked_source_name],\r\n           [linked_sources].[source] AS [linked_source_source],\r\n           [lsd].[type] AS [linked_source_database_type]\r\n           {@CUSTOM_PARAMETER_CUSTOM_FIELDS}";
    }

    private static string FromDomainInternal()
    {
        // The INNER JOIN keeps only tables linked to @domain_id with the given @object_type. When
        // @not_status is NULL, the status filter is off. Otherwise a NULL status counts as '', so
        // with @not_status = 'x' a table with status 'x' is dropped and a table with NULL status
        // is kept. The LEFT JOINs keep tables that have no linked source.
        return "       FROM [tables]\r\n        INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]\r\n            AND (@not_status IS NULL OR COALESCE([tables].[status], '') <> @not_status)\r\n        INNER JOIN [domain_links] [dl] ON [tables].[table_id] = [dl].[object_id]\r\n            AND [dl].[domain_id] = @domain_id AND [dl].[object_type] = @object_type\r\n        LEFT JOIN [linked_sources] ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]\r\n        LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
    }

    private static string FromAreaInternal()
    {
        // This matches the domain fragment, except that it joins [area_links] on @area_id.
        return "       FROM [tables]\r\n        INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]\r\n            AND (@not_status IS NULL OR COALESCE([tables].[status], '') <> @not_status)\r\n        INNER JOIN [area_links] [al] ON [tables].[table_id] = [al].[object_id]\r\n\t        AND [al].[area_id] = @area_id AND [al].[object_type] = @object_type\r\n        LEFT JOIN [linked_sources] ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]\r\n        LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
    }

    private static string FromNestedInternal()
    {
        // No link join here; filtering by domain or area is left to the nested WHERE fragment, so
        // this must always be followed by one.
        return "       FROM [tables]\r\n            INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]\r\n                AND (@not_status IS NULL OR COALESCE([tables].[status], '') <> @not_status)\r\n            LEFT JOIN [linked_sources] ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]\r\n            LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]";
    }

    private static string WhereDomainNestedInternal()
    {
        // The subquery matches tables linked directly to @domain_id, plus tables linked to any
        // area whose domain_id is @domain_id.
        return "       WHERE [tables].[table_id] IN (\r\n\t\t        SELECT [dl].[object_id]\r\n\t\t        FROM [domain_links] [dl]\r\n\t\t\t\tINNER JOIN [domains] [d] ON [d].[domain_id] = [dl].[domain_id]\r\n\t\t        WHERE [dl].[object_type] = @object_type AND [d].[domain_id] = @domain_id\r\n\t\t        UNION\r\n\t\t        SELECT [al].[object_id]\r\n\t\t        FROM [area_links] [al]\r\n\t\t        INNER JOIN [areas] [a] ON [a].[area_id] = [al].[area_id]\r\n\t\t        WHERE [al].[object_type] = @object_type AND [a].[domain_id] = @domain_id)";
    }

    private static string WhereAreaNestedInternal()
    {
        // The subquery covers three levels: the area itself, its children and its grandchildren.
        // With the chain 5 → 8 → 9 → 12 and @area_id = 5, tables linked to areas 5, 8 and 9 match,
        // but tables linked to area 12 do not.
        return "       WHERE [tables].[table_id] IN (\r\n\t\t        SELECT DISTINCT object_id\r\n\t\t        FROM [area_links] [links]\r\n\t\t        WHERE [links].[object_type] = @object_type and [links].[area_id] in\r\n\t\t        -- id poziomu 1\r\n\t\t        ((SELECT [a1].[area_id] FROM [areas] [a1] where [a1].[area_id] = @area_id)\r\n\t\t        UNION\r\n\t\t        -- id poziomu 2\r\n\t\t        (SELECT [a2].[area_id] FROM [areas] [a2] where [a2].parent_area_id = @area_id)\r\n\t\t        UNION\r\n\t\t        -- id poziomu 3\r\n\t\t        (SELECT [a3].[area_id]\r\n\t\t        FROM [areas] [a2]\r\n\t\t        INNER JOIN [areas] [a3] on [a2].[area_id] = [a3].[parent_area_id]\r\n\t\t        WHERE [a2].[parent_area_id] = @area_id))\r\n\t\t        )";
    }

    private static string WhereDocumentationInternal(bool appendCondition)
    {
        return appendCondition
            ? "      AND [tables].[database_id] = @documentation_id"
            : "     WHERE [tables].[database_id] = @documentation_id";
    }

    private static string OrderByInternal()
    {
        // AND binds tighter than OR, so schema becomes the first sort key when override = 1, or
        // when override IS NULL and show_schema = 1. Otherwise that key is NULL and only name
        // orders the rows. The closing semicolon means nothing may be appended after this
        // fragment.
        return "       ORDER BY CASE\r\n               WHEN [databases].[show_schema_override] = 1\r\n                    OR [databases].[show_schema_override] IS NULL\r\n                    AND [databases].[show_schema] = 1\r\n               THEN [tables].[schema]\r\n               ELSE NULL\r\n           END,\r\n           [tables].[name];";
    }
}
