/*
 * Registers KeywordReport as a keyless read model that pairs a report's identity with its database
 * and tag title. KeywordConfigurationHelper then adds the term mapping shared with the column and
 * report-field types. The database and tag columns use the same names as in the other keyword
 * types.
 */
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal class KeywordReportConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordReport>(keywordReportEntityTypeBuilder =>
            {
                // HasNoKey lets rows repeat and keeps them out of change tracking, so this type
                // can be queried but never saved.
                keywordReportEntityTypeBuilder.HasNoKey();

                keywordReportEntityTypeBuilder.Property(e => e.ReportId).HasColumnName("report_id");
                keywordReportEntityTypeBuilder.Property(e => e.ReportName).HasColumnName("report_name");
                keywordReportEntityTypeBuilder.Property(e => e.ReportTitle).HasColumnName("report_title");
                keywordReportEntityTypeBuilder.Property(e => e.ReportType).HasColumnName("report_type");
                keywordReportEntityTypeBuilder.Property(e => e.ReportSubtype).HasColumnName("report_subtype");
                keywordReportEntityTypeBuilder.Property(e => e.DatabaseId).HasColumnName("database_id");
                keywordReportEntityTypeBuilder.Property(e => e.DatabaseName).HasColumnName("database_name");
                keywordReportEntityTypeBuilder.Property(e => e.DatabaseType).HasColumnName("database_type");
                keywordReportEntityTypeBuilder.Property(e => e.DatabaseClass).HasColumnName("database_class");
                keywordReportEntityTypeBuilder.Property(e => e.TagTitle).HasColumnName("tag_title");

                KeywordConfigurationHelper.ConfigureKeywordTerm(keywordReportEntityTypeBuilder);
            });
        }
    }
}
