/*
 * Registers a keyless EF Core type for filter rows that give each data_source_type with its count,
 * read from a SQL result without change tracking.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class DataSourceTypeFilterConfiguration
{
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QueryMappings.DataSourceTypeFilter>(query =>
        {
            query.HasNoKey();
            query.Property(e => e.DataSourceType).HasColumnName("data_source_type");
            query.Property(e => e.Count).HasColumnName("count");
        });
    }
}
