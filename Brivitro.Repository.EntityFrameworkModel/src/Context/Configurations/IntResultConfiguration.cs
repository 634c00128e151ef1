/*
 * Registers IntResult as a keyless type holding one value read from a column named result, so a
 * query feeding it must name its output result.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class IntResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<IntResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.Result).HasColumnName("result");
            });
        }
    }
}
