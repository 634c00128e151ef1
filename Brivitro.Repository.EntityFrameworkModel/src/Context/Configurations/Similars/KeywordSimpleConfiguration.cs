/*
 * Registers KeywordSimple as a keyless result type whose Keyword and Count properties read the
 * keyword and count columns. Configure must run while the model is being built, before any query
 * materializes these rows.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Similars
{
    static class KeywordSimpleConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordSimple>(keywordReportFieldEntityTypeBuilder =>
            {
                // With no key, EF Core never tracks or saves these rows, so they only come back
                // from queries.
                keywordReportFieldEntityTypeBuilder.HasNoKey();

                keywordReportFieldEntityTypeBuilder.Property(e => e.Keyword).HasColumnName("keyword");
                keywordReportFieldEntityTypeBuilder.Property(e => e.Count).HasColumnName("count");
            });
        }
    }
}
