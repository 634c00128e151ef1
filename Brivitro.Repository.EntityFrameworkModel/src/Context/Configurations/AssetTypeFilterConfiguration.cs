/*
 * Maps the keyless AssetTypeFilter shape, one group value with its count per row, onto result
 * columns.
 */
using System;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class AssetTypeFilterConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<AssetTypeFilter>(query =>
            {
                query.HasNoKey();
                // Group reads the column named type, not group, so a query must alias its grouping
                // column as type.
                query.Property(e => e.Group).HasColumnName("type");
                query.Property(e => e.Count).HasColumnName("count");
            });
        }
    }
}
