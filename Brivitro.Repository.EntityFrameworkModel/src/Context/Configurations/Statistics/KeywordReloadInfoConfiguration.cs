/*
 * Maps KeywordReloadInfo as a keyless query result that carries the last incremental reload value
 * and the last full reload value. Configure takes the ModelBuilder during model building, and the
 * entity is read-only because it has no key.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Statistics
{
    static class KeywordReloadInfoConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordReloadInfo>(entityTypeBuilder =>
            {
                entityTypeBuilder.HasNoKey();

                entityTypeBuilder.Property(e => e.LastIncrementalReload).HasColumnName("last_incremental_reload");
                entityTypeBuilder.Property(e => e.LastFullReload).HasColumnName("last_full_reload");
            });
        }
    }
}
