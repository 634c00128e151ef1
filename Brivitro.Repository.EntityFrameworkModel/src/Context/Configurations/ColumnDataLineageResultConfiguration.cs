/*
 * Registers a keyless EF Core entity type for rows of a column-level lineage query and maps each
 * property of the result class to a snake_case column. Each row carries a processor's id, type and
 * status, plus column, object and database details for an inflow side and an outflow side under
 * matching inflow_ and outflow_ prefixes.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations;

using Microsoft.EntityFrameworkCore;

internal static class ColumnDataLineageResultConfiguration
{
    /// <summary>
    /// Adds the mapping to the model held by the given builder, so it only takes effect if called
    /// while the model is being built, before EF Core finalizes it.
    /// </summary>
    public static void Configure(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QueryMappings.ColumnDataLineageResult>(query =>
        {
            // With no key, EF Core neither tracks these rows nor saves them, which fits read-only
            // query output. Rows that repeat every value are all returned, because nothing
            // identifies them.
            query.HasNoKey();

            // EF Core reads keyless rows by column name, so each name here must match a column in
            // the SQL result set exactly. If a column is renamed in the query but not here,
            // reading the rows fails.
            query.Property(e => e.ProcessorId).HasColumnName("processor_id");
            query.Property(e => e.ProcessorType).HasColumnName("processor_type");
            query.Property(e => e.Status).HasColumnName("status");
            query.Property(e => e.InflowColumnId).HasColumnName("inflow_column_id");
            query.Property(e => e.InflowColumnType).HasColumnName("inflow_column_type");
            query.Property(e => e.InflowColumnName).HasColumnName("inflow_column_name");
            query.Property(e => e.InflowColumnTitle).HasColumnName("inflow_column_title");
            query.Property(e => e.InflowId).HasColumnName("inflow_id");
            query.Property(e => e.InflowObjectShowSchema).HasColumnName("inflow_object_show_schema");
            query.Property(e => e.InflowObjectShowSchemaOverride).HasColumnName("inflow_object_show_schema_override");
            query.Property(e => e.InflowObjectType).HasColumnName("inflow_object_type");
            query.Property(e => e.InflowObjectSubtype).HasColumnName("inflow_object_subtype");
            query.Property(e => e.InflowObjectId).HasColumnName("inflow_object_id");
            query.Property(e => e.InflowObjectSchema).HasColumnName("inflow_object_schema");
            query.Property(e => e.InflowObjectName).HasColumnName("inflow_object_name");
            query.Property(e => e.InflowDatabaseTitle).HasColumnName("inflow_database_title");
            query.Property(e => e.InflowDatabaseId).HasColumnName("inflow_database_id");
            query.Property(e => e.InflowDatabaseType).HasColumnName("inflow_database_type");
            // The outflow mappings repeat the inflow ones with the outflow_ prefix. Keep both
            // sides in step when the query's columns change.
            query.Property(e => e.OutflowColumnId).HasColumnName("outflow_column_id");
            query.Property(e => e.OutflowColumnType).HasColumnName("outflow_column_type");
            query.Property(e => e.OutflowColumnName).HasColumnName("outflow_column_name");
            query.Property(e => e.OutflowColumnTitle).HasColumnName("outflow_column_title");
            query.Property(e => e.OutflowId).HasColumnName("outflow_id");
            query.Property(e => e.OutflowObjectShowSchema).HasColumnName("outflow_object_show_schema");
            query.Property(e => e.OutflowObjectShowSchemaOverride).HasColumnName("outflow_object_show_schema_override");
            query.Property(e => e.OutflowObjectType).HasColumnName("outflow_object_type");
            query.Property(e => e.OutflowObjectSubtype).HasColumnName("outflow_object_subtype");
            query.Property(e => e.OutflowObjectId).HasColumnName("outflow_object_id");
            query.Property(e => e.OutflowObjectSchema).HasColumnName("outflow_object_schema");
            query.Property(e => e.OutflowObjectName).HasColumnName("outflow_object_name");
            query.Property(e => e.OutflowDatabaseTitle).HasColumnName("outflow_database_title");
            query.Property(e => e.OutflowDatabaseId).HasColumnName("outflow_database_id");
            query.Property(e => e.OutflowDatabaseType).HasColumnName("outflow_database_type");
        });
    }
}
