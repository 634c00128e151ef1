/*
 * Registers KeywordColumn as a keyless read model that flattens a column with its table, database
 * and tag title into one row, mapping each property to a snake_case column name. After the
 * explicit mappings, KeywordConfigurationHelper adds the term mapping. The same helper is also
 * applied to KeywordReport and KeywordReportField, so all three keyword types share that part of
 * their mapping.
 */
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal class KeywordColumnConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordColumn>(keywordColumnEntityTypeBuilder =>
            {
                keywordColumnEntityTypeBuilder.HasNoKey();

                keywordColumnEntityTypeBuilder.Property(e => e.ColumnId).HasColumnName("column_id");
                keywordColumnEntityTypeBuilder.Property(e => e.ColumnName).HasColumnName("column_name");
                keywordColumnEntityTypeBuilder.Property(e => e.ColumnTitle).HasColumnName("column_title");
                keywordColumnEntityTypeBuilder.Property(e => e.ColumnType).HasColumnName("column_type");
                // The column name is datatype, without the underscore the other names carry.
                // Renaming it to match the pattern would stop this property from binding to the
                // existing column.
                keywordColumnEntityTypeBuilder.Property(e => e.ColumnDataType).HasColumnName("datatype");
                keywordColumnEntityTypeBuilder.Property(e => e.ColumnDataLength).HasColumnName("data_length");
                keywordColumnEntityTypeBuilder.Property(e => e.TableId).HasColumnName("table_id");
                keywordColumnEntityTypeBuilder.Property(e => e.TableName).HasColumnName("table_name");
                keywordColumnEntityTypeBuilder.Property(e => e.TableTitle).HasColumnName("table_title");
                keywordColumnEntityTypeBuilder.Property(e => e.TableType).HasColumnName("table_type");
                keywordColumnEntityTypeBuilder.Property(e => e.TableSubtype).HasColumnName("table_subtype");
                keywordColumnEntityTypeBuilder.Property(e => e.Length).HasColumnName("length");
                keywordColumnEntityTypeBuilder.Property(e => e.DatabaseId).HasColumnName("database_id");
                keywordColumnEntityTypeBuilder.Property(e => e.DatabaseName).HasColumnName("database_name");
                keywordColumnEntityTypeBuilder.Property(e => e.DatabaseType).HasColumnName("database_type");
                keywordColumnEntityTypeBuilder.Property(e => e.DatabaseClass).HasColumnName("database_class");
                keywordColumnEntityTypeBuilder.Property(e => e.TagTitle).HasColumnName("tag_title");

                // The helper gets the same builder, so its mappings join the ones above. Because
                // it runs last, any property it also configures takes the helper's setting.
                KeywordConfigurationHelper.ConfigureKeywordTerm(keywordColumnEntityTypeBuilder);
            });
        }
    }
}
