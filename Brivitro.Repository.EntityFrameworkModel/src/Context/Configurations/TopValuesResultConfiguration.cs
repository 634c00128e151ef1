/*
 * Describes the keyless TopValuesResult rows, each giving a column id, a value and its row count.
 * Because the column names are set explicitly, any query that produces these rows must return
 * columns named column_id, row_count and value.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class TopValuesResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TopValuesResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.ColumnId).HasColumnName("column_id");
                query.Property(e => e.RowCount).HasColumnName("row_count");
                query.Property(e => e.Value).HasColumnName("value");
            });
        }
    }
}
