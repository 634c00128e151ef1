/*
 * Maps KeywordStatistics as a keyless query result that describes tables by name, group, row count
 * and total space in megabytes, each read from an explicit snake_case column. Because the entity
 * is keyless, its rows come back as untracked values and cannot be updated through the context.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Statistics
{
    internal class KeywordStatisticsConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<KeywordStatistics>(entityTypeBuilder =>
            {
                entityTypeBuilder.HasNoKey();

                entityTypeBuilder.Property(e => e.TableName).HasColumnName("table_name");
                entityTypeBuilder.Property(e => e.TableGroup).HasColumnName("table_group");
                entityTypeBuilder.Property(e => e.Rows).HasColumnName("rows");
                // The _mb suffix on the column name is the only sign of the unit, and no
                // conversion happens here.
                entityTypeBuilder.Property(e => e.TotalSpaceMb).HasColumnName("total_space_mb");
            });
        }
    }
}
