/*
 * Registers HostFilter as a keyless, read-only type whose Count and Host properties read from the
 * count and host columns of a result.
 */
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class HostFilterConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<HostFilter>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.Count).HasColumnName("count");
                query.Property(e => e.Host).HasColumnName("host");
            });
        }
    }
}
