/*
 * Builds the SQL text for procedure summary views by chaining a fresh
 * ProcedureSummaryViewCommandBuilder through select columns, a source, optional filters and
 * ordering, then taking its string. Nested variants add a domain or area condition after
 * FromNested. Flat variants read FromDomain or FromArea directly. Each call makes a new builder,
 * so no state is shared between calls.
 */
using System.Linq;

namespace Brivitro.Data.Sql.Base.Commands.Select.Procedures
{
    internal static class ProcedureSummaryViewCommandFactory
    {
        internal static string GetDomainCommandForNested()
        {
            // The order of calls follows SQL clause order: columns, source, conditions, ordering,
            // then the finished text.
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromNested().WhereDomainNested()
                .OrderBy().GetCommandString();
        }

        internal static string GetAreaCommandForNested()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromNested().WhereAreaNested()
                .OrderBy().GetCommandString();
        }

        internal static string GetDomainCommand()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromDomain()
                .OrderBy().GetCommandString();
        }

        internal static string GetAreaCommand()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromArea()
                .OrderBy().GetCommandString();
        }

        internal static string GetDomainCommandForNestedWithDocumentationFilter()
        {
            // Nested variants pass true to WhereDocumentation and the flat variants below pass
            // false, so the flag tracks the source rather than domain or area.
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromNested().WhereDomainNested()
                .WhereDocumentation(true).OrderBy().GetCommandString();
        }

        internal static string GetAreaCommandForNestedWithDocumentationFilter()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromNested().WhereAreaNested()
                .WhereDocumentation(true).OrderBy().GetCommandString();
        }

        internal static string GetDomainCommandWithDocumentationFilter()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromDomain()
                .WhereDocumentation(false).OrderBy().GetCommandString();
        }

        internal static string GetAreaCommandWithDocumentationFilter()
        {
            return new ProcedureSummaryViewCommandBuilder().SelectColumns().FromArea()
                .WhereDocumentation(false).OrderBy().GetCommandString();
        }
    }
}
