
/*
 * Produces SQL text for lookup summary queries over domains and areas by chaining
 * LookupSummaryViewCommandBuilder steps in a fixed order: columns, source, optional filters,
 * OrderBy, then GetCommandString. Nested variants read from the nested source and filter by domain
 * or area. Plain variants read directly from the domain or area source. The documentation-filter
 * variants add WhereDocumentation, passing true with the nested source and false with the plain
 * ones.
 */
namespace Brivitro.Data.Sql.Base.Commands.Select.Lookups;

internal static class LookupSummaryViewCommandFactory
{
    internal static string GetDomainCommandForNested()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereDomainNested()
            .OrderBy()
            .GetCommandString();
    }

    internal static string GetAreaCommandForNested()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereAreaNested()
            .OrderBy()
            .GetCommandString();
    }
    
    internal static string GetDomainCommand()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromDomain()
            .OrderBy()
            .GetCommandString();
    }
    
    internal static string GetAreaCommand()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromArea()
            .OrderBy()
            .GetCommandString();
    }
    
    
    /// <summary>
    /// Keeps the builder calls in clause order: the documentation filter follows the domain filter
    /// and comes before OrderBy.
    /// </summary>
    internal static string GetDomainCommandForNestedWithDocumentationFilter()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereDomainNested()
            .WhereDocumentation(true)
            .OrderBy()
            .GetCommandString();
    }

    internal static string GetAreaCommandForNestedWithDocumentationFilter()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromNested()
            .WhereAreaNested()
            .WhereDocumentation(true)
            .OrderBy()
            .GetCommandString();
    }
    
    /// <summary>
    /// Passes false where the nested variants pass true; the flag value pairs with the source
    /// chosen by FromDomain or FromNested.
    /// </summary>
    internal static string GetDomainCommandWithDocumentationFilter()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromDomain()
            .WhereDocumentation(false)
            .OrderBy()
            .GetCommandString();
    }
    
    internal static string GetAreaCommandWithDocumentationFilter()
    {
        return new LookupSummaryViewCommandBuilder()
            .SelectColumns()
            .FromArea()
            .WhereDocumentation(false)            
            .OrderBy()
            .GetCommandString();
    }
}
