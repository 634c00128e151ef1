/*
 * Registers a keyless EF Core type for rows of a distinct-object lineage query, reading Class from
 * the object_type column and Id from object_id.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class DataLineageDistinctConfiguration
{
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QueryMappings.DataLineageDistinctModel>(query =>
        {
            query.HasNoKey();
            query.Property(e => e.Class).HasColumnName("object_type");
            query.Property(e => e.Id).HasColumnName("object_id");
        });
    }
}
