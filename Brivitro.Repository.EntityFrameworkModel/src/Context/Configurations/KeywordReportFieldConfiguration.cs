/*
 * Registers KeywordReportField as a keyless read model for a report field together with its report
 * and database. Each property is mapped to a snake_case column before KeywordConfigurationHelper
 * adds the shared term mapping. It combines the column_ names used by KeywordColumn with the
 * report_ names used by KeywordReport, but has no data_length or table_ columns.
 */
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal class KeywordReportFieldConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordReportField>(keywordReportFieldEntityTypeBuilder =>
            {
                keywordReportFieldEntityTypeBuilder.HasNoKey();

                keywordReportFieldEntityTypeBuilder.Property(e => e.ColumnId).HasColumnName("column_id");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ColumnName).HasColumnName("column_name");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ColumnTitle).HasColumnName("column_title");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ColumnType).HasColumnName("column_type");
                // As in KeywordColumn, this property binds to datatype, not data_type, so any
                // result feeding this type needs a column spelled exactly that way.
                keywordReportFieldEntityTypeBuilder.Property(e => e.ColumnDataType).HasColumnName("datatype");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ReportId).HasColumnName("report_id");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ReportName).HasColumnName("report_name");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ReportTitle).HasColumnName("report_title");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ReportType).HasColumnName("report_type");
                keywordReportFieldEntityTypeBuilder.Property(e => e.ReportSubtype).HasColumnName("report_subtype");
                keywordReportFieldEntityTypeBuilder.Property(e => e.DatabaseId).HasColumnName("database_id");
                keywordReportFieldEntityTypeBuilder.Property(e => e.DatabaseName).HasColumnName("database_name");
                keywordReportFieldEntityTypeBuilder.Property(e => e.DatabaseType).HasColumnName("database_type");
                keywordReportFieldEntityTypeBuilder.Property(e => e.DatabaseClass).HasColumnName("database_class");
                keywordReportFieldEntityTypeBuilder.Property(e => e.TagTitle).HasColumnName("tag_title");

                // The helper call comes after the explicit mappings, so where it configures a
                // property again, its later call decides the column.
                KeywordConfigurationHelper.ConfigureKeywordTerm(keywordReportFieldEntityTypeBuilder);
            });
        }
    }
}
