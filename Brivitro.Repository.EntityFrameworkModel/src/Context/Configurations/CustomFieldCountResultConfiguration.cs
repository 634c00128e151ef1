/*
 * Registers a keyless EF Core type for rows that pair a field_value column with a count column, so
 * a SQL result of that shape can be read without change tracking.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class CustomFieldCountResultConfiguration
{
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Models.Query.CustomFieldCountResult>(query =>
        {
            query.HasNoKey();
            query.Property(e => e.Count).HasColumnName("count");
            query.Property(e => e.FieldValue).HasColumnName("field_value");
        });
    }
}
