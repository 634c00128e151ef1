/*
 * Puts together the four documentation-summary query variants from
 * DocumentationSummaryViewCommandBuilder, using a new builder for each call. The "ForNested"
 * variants select all databases and filter through a WHERE that also reaches databases linked via
 * child areas. The plain variants inner-join only the direct link table.
 */
namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    internal static class DocumentationSummaryViewCommandFactory
    {
        internal static string GetDomainCommandForNested()
        {
            return new DocumentationSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereDomainNested()
                .GetCommandString();
        }

        internal static string GetAreaCommandForNested()
        {
            return new DocumentationSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereAreaNested()
		        .GetCommandString();
        }

        internal static string GetDomainCommand()
        {
            return new DocumentationSummaryViewCommandBuilder()
                .SelectColumns()
                .FromDomain()
                .GetCommandString();
        }

        internal static string GetAreaCommand()
        {
            return new DocumentationSummaryViewCommandBuilder()
                .SelectColumns()
                .FromArea()
                .GetCommandString();
        }
    }
}
