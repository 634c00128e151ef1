/*
 * Registers KeywordTable in the EF Core model as a keyless query shape that is filled from
 * snake_case result columns. Configure must run while the model is being built. It maps ten
 * properties by column name and then passes the same builder to ConfigureKeywordTerm.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal class KeywordTableConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordTable>(keywordTableEntityTypeBuilder =>
            {
                // Keyless rows are never change-tracked, so they can be read but not saved.
                // Identical rows stay separate results.
                keywordTableEntityTypeBuilder.HasNoKey();

                // Names must match the result columns exactly: a column named table_id fills
                // TableId. A property left unmapped would expect a column named after the property
                // itself.
                keywordTableEntityTypeBuilder.Property(e => e.TableId).HasColumnName("table_id");
                keywordTableEntityTypeBuilder.Property(e => e.TableName).HasColumnName("table_name");
                keywordTableEntityTypeBuilder.Property(e => e.TableTitle).HasColumnName("table_title");
                keywordTableEntityTypeBuilder.Property(e => e.TableType).HasColumnName("table_type");
                keywordTableEntityTypeBuilder.Property(e => e.TableSubtype).HasColumnName("table_subtype");
                keywordTableEntityTypeBuilder.Property(e => e.DatabaseId).HasColumnName("database_id");
                keywordTableEntityTypeBuilder.Property(e => e.DatabaseName).HasColumnName("database_name");
                keywordTableEntityTypeBuilder.Property(e => e.DatabaseType).HasColumnName("database_type");
                keywordTableEntityTypeBuilder.Property(e => e.DatabaseClass).HasColumnName("database_class");
                keywordTableEntityTypeBuilder.Property(e => e.TagTitle).HasColumnName("tag_title");

                // KeywordTermDetailedConfiguration ends with the same call on its own builder, so
                // changing that helper affects both entity types.
                keywordTableEntityTypeBuilder.ConfigureKeywordTerm();
            });
        }
    }
}
