/*
 * Registers PlatformFilter as a keyless query shape with three properties read from the
 * data_source_type, database_type and count result columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class PlatformFilterConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<PlatformFilter>(query =>
            {
                // No key is defined, so each returned row is materialized on its own and cannot be
                // saved through the context.
                query.HasNoKey();

                query.Property(e => e.DataSourceType).HasColumnName("data_source_type");
                query.Property(e => e.DatabaseType).HasColumnName("database_type");
                query.Property(e => e.Count).HasColumnName("count");
            });
        }
    }
}
