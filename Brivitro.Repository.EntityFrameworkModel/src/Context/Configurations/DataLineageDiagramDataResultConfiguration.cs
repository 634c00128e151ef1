/*
 * Registers a keyless EF Core type for lineage diagram rows. Each row describes one object: its
 * database, schema, name and title, plus flow, process, direction and source fields and two flags
 * for inflow and outflow processes. Properties are matched to snake_case result columns by name.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class DataLineageDiagramDataResultConfiguration
{
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Models.Query.DataLineageDiagramDataResult>(query =>
        {
            query.HasNoKey();

            query.Property(e => e.ShowSchema).HasColumnName("show_schema");
            query.Property(e => e.ShowSchemaOverride).HasColumnName("show_schema_override");
            query.Property(e => e.DatabaseTitle).HasColumnName("database_title");
            query.Property(e => e.DatabaseId).HasColumnName("database_id");
            query.Property(e => e.DatabaseType).HasColumnName("database_type");
            query.Property(e => e.DatabaseClass).HasColumnName("database_class");
            query.Property(e => e.Schema).HasColumnName("schema");
            query.Property(e => e.Name).HasColumnName("name");
            query.Property(e => e.Title).HasColumnName("title");
            // Property and column names differ here: ObjectClass reads object_type and ObjectType
            // reads subtype, so the SQL must keep these column names.
            query.Property(e => e.ObjectClass).HasColumnName("object_type");
            query.Property(e => e.ObjectType).HasColumnName("subtype");
            query.Property(e => e.Source).HasColumnName("source");
            query.Property(e => e.Direction).HasColumnName("direction");
            query.Property(e => e.FlowId).HasColumnName("flow_id");
            query.Property(e => e.ObjectId).HasColumnName("object_id");
            query.Property(e => e.ProcessId).HasColumnName("process_id");
            query.Property(e => e.Type).HasColumnName("type");
            // Column names are matched verbatim, so has_infow_process must appear with this exact
            // spelling in the query.
            query.Property(e => e.HasInfowProcess).HasColumnName("has_infow_process");
            query.Property(e => e.HasOutflowProcess).HasColumnName("has_outflow_process");
        });
    }
}
