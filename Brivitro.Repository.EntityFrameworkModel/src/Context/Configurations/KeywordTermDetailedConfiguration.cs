/*
 * Registers KeywordTermDetailed as a keyless query shape. It maps three of its own properties to
 * snake_case columns and then applies the keyword-term mapping that KeywordTable also uses.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Helpers;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal class KeywordTermDetailedConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordTermDetailed>(keywordTermDetailedEntityTypeBuilder =>
            {
                // With no key, query results are read-only and are not tracked by the context.
                keywordTermDetailedEntityTypeBuilder.HasNoKey();

                keywordTermDetailedEntityTypeBuilder.Property(e => e.DescriptionPlain).HasColumnName("description_plain");
                keywordTermDetailedEntityTypeBuilder.Property(e => e.DatabaseTitle).HasColumnName("database_title");
                // KeywordTable maps its DatabaseId to the same database_id column name.
                keywordTermDetailedEntityTypeBuilder.Property(e => e.DatabaseId).HasColumnName("database_id");

                keywordTermDetailedEntityTypeBuilder.ConfigureKeywordTerm();
            });
        }
    }
}
