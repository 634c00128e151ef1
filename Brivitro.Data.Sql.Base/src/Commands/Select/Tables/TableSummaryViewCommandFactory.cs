/*
 * Supplies eight fixed command texts, one for each combination of domain or area, direct or nested
 * link filtering, and with or without a documentation filter. Each method uses a fresh builder, so
 * the methods share no state. The nested variants do their link filtering in a WHERE subquery,
 * while the direct variants do it in a JOIN.
 */
namespace Brivitro.Data.Sql.Base.Commands.Select.Tables;

internal static class TableSummaryViewCommandFactory
{
    /// <summary>
    /// Selects tables linked to the domain directly or through any of its areas.
    /// </summary>
    internal static string GetDomainCommandForNested()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereDomainNested()
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Selects tables linked to the area or to its children and grandchildren.
    /// </summary>
    internal static string GetAreaCommandForNested()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereAreaNested()
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Selects only tables linked directly through [domain_links].
    /// </summary>
    internal static string GetDomainCommand()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromDomain()
            .OrderBy()
            .GetCommandString();
    }

    internal static string GetAreaCommand()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromArea()
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Passes true because WhereDomainNested has already opened the WHERE clause.
    /// </summary>
    internal static string GetDomainCommandForNestedWithDocumentationFilter()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereDomainNested()
            .WhereDocumentation(true)
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Passes true for the same reason, since WhereAreaNested has already opened the WHERE clause.
    /// </summary>
    internal static string GetAreaCommandForNestedWithDocumentationFilter()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereAreaNested()
            .WhereDocumentation(true)
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Passes false because FromDomain filters in its JOIN and emits no WHERE.
    /// </summary>
    internal static string GetDomainCommandWithDocumentationFilter()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromDomain()
            .WhereDocumentation(false)
            .OrderBy()
            .GetCommandString();
    }

    /// <summary>
    /// Passes false because FromArea also emits no WHERE.
    /// </summary>
    internal static string GetAreaCommandWithDocumentationFilter()
    {
        return new TableSummaryViewCommandBuilder()
            .SelectColumns()
            .FromArea()
            .WhereDocumentation(false)
            .OrderBy()
            .GetCommandString();
    }
}
