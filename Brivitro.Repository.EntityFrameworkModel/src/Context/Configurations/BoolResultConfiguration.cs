/*
 * Maps the keyless BoolResult shape, a single result column, so a query that returns one boolean
 * value can be read through Entity Framework.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class BoolResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<BoolResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.Result).HasColumnName("result");
            });
        }
    }
}
