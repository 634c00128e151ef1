/*
 * Puts together report-summary query variants from ReportSummaryViewCommandBuilder, using a new
 * builder for each call, always in the order columns, FROM, optional WHERE pieces, then OrderBy.
 * There are four scopes (domain or area, direct or nested), each with and without a documentation
 * filter. WhereDocumentation receives true exactly in the variants where a WhereDomainNested or
 * WhereAreaNested call comes before it, and false in those where no such call does.
 */
namespace Brivitro.Data.Sql.Base.Commands.Select.Tables
{
    internal static class ReportSummaryViewCommandFactory
    {
        internal static string GetDomainCommandForNested()
        {
            return new ReportSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereDomainNested()
                .OrderBy()
		        .GetCommandString();
        }

        internal static string GetAreaCommandForNested()
        {
            return new ReportSummaryViewCommandBuilder()
                .SelectColumns()
                .FromNested()
                .WhereAreaNested()
                .OrderBy()
		        .GetCommandString();
        }

        internal static string GetDomainCommand()
        {
            return new ReportSummaryViewCommandBuilder()
                .SelectColumns()
                .FromDomain()
                .OrderBy()
                .GetCommandString();
        }

        internal static string GetAreaCommand()
        {
            return new ReportSummaryViewCommandBuilder()
                .SelectColumns()
                .FromArea()
                .OrderBy()
                .GetCommandString();
        }

		/// <summary>
		/// Takes the nested domain scope from GetDomainCommandForNested and adds the documentation
		/// filter after the WHERE, before ordering.
		/// </summary>
		internal static string GetDomainCommandForNestedWithDocumentationFilter()
		{
			return new ReportSummaryViewCommandBuilder()
				.SelectColumns()
				.FromNested()
				.WhereDomainNested()
				.WhereDocumentation(true)
				.OrderBy()
				.GetCommandString();
		}

		internal static string GetAreaCommandForNestedWithDocumentationFilter()
		{
			return new ReportSummaryViewCommandBuilder()
				.SelectColumns()
				.FromNested()
				.WhereAreaNested()
				.WhereDocumentation(true)
				.OrderBy()
				.GetCommandString();
		}

		/// <summary>
		/// This is a direct-join variant, so no WHERE precedes the documentation filter, and false
		/// is passed here.
		/// </summary>
		internal static string GetDomainCommandWithDocumentationFilter()
		{
			return new ReportSummaryViewCommandBuilder()
				.SelectColumns()
				.FromDomain()
				.WhereDocumentation(false)
				.OrderBy()
				.GetCommandString();
		}

		internal static string GetAreaCommandWithDocumentationFilter()
		{
			return new ReportSummaryViewCommandBuilder()
				.SelectColumns()
				.FromArea()
				.WhereDocumentation(false)
				.OrderBy()
				.GetCommandString();
		}
	}
}
