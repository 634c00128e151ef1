/*
 * Declares the keyless SubtypeFilter result shape: a subtype code and its display name, its count,
 * the object type and an icon id. Each property is bound to an explicit snake_case column, so
 * renaming a property does not change which result column it reads.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class SubtypeFilterConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SubtypeFilter>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.Subtype).HasColumnName("subtype");
                query.Property(e => e.SubtypeName).HasColumnName("subtype_name");
                query.Property(e => e.Count).HasColumnName("count");
                query.Property(e => e.Type).HasColumnName("type");
                query.Property(e => e.IconId).HasColumnName("icon_id");
            });
        }
    }
}
