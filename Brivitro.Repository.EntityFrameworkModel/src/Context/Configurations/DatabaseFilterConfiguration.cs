/*
 * Registers a keyless EF Core type for database filter rows that carry a database's id, name,
 * type, subtype and count from a SQL result.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class DatabaseFilterConfiguration
{
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QueryMappings.DatabaseFilter>(query =>
        {
            query.HasNoKey();
            query.Property(e => e.Id).HasColumnName("database_id");
            query.Property(e => e.Name).HasColumnName("database_name");
            // Type holds the data source type and Subtype holds the database type, so swapping
            // these two column names would swap their meanings.
            query.Property(e => e.Type).HasColumnName("data_source_type");
            query.Property(e => e.Subtype).HasColumnName("database_type");
            query.Property(e => e.Count).HasColumnName("count");
        });
    }
}
