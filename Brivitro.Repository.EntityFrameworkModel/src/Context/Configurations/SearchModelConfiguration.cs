/*
 * Declares a keyless result row whose columns fall into groups for the object itself, its parent,
 * its database and its display and workflow state. Each property is bound to an explicit column
 * name, and several of these differ from the property name. Any query that feeds this type must
 * alias its output to these exact names.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class SearchModelConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SearchModel>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.Id).HasColumnName("id");
                // ObjectType reads the column type. The progress mappings read their ObjectType
                // from object_type instead.
                query.Property(e => e.ObjectType).HasColumnName("type");
                query.Property(e => e.Subtype).HasColumnName("subtype");
                query.Property(e => e.SubtypeName).HasColumnName("subtype_name");
                query.Property(e => e.Schema).HasColumnName("schema");
                query.Property(e => e.Path).HasColumnName("path");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Title).HasColumnName("title");

                // These parent_ columns fill the Parent properties of the same row, so parent
                // details arrive flattened into one result rather than as a separate entity.
                query.Property(e => e.ParentId).HasColumnName("parent_id");
                query.Property(e => e.ParentType).HasColumnName("parent_type");
                query.Property(e => e.ParentSchema).HasColumnName("parent_schema");
                query.Property(e => e.ParentName).HasColumnName("parent_name");
                query.Property(e => e.ParentTitle).HasColumnName("parent_title");
                query.Property(e => e.ParentSource).HasColumnName("parent_source");
                query.Property(e => e.ParentStatus).HasColumnName("parent_status");

                query.Property(e => e.DatabaseId).HasColumnName("database_id");
                // DatabaseClass is read from data_source_type, which is a separate column from
                // database_type two lines below. The two must not be aliased to the same column.
                query.Property(e => e.DatabaseClass).HasColumnName("data_source_type");
                query.Property(e => e.DatabaseType).HasColumnName("database_type");
                query.Property(e => e.DatabaseName).HasColumnName("database_name");

                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.Group).HasColumnName("group");
                query.Property(e => e.ShowSchema).HasColumnName("show_schema");
                // ShowSchema and ShowSchemaOverride come from two distinct columns and are mapped
                // independently. Neither one is derived from the other here.
                query.Property(e => e.ShowSchemaOverride).HasColumnName("show_schema_override");
                query.Property(e => e.IconId).HasColumnName("icon_id");
                query.Property(e => e.Description).HasColumnName("description");
                // WorkflowStatusId reads status_id, while Status above reads status. Renaming
                // either column affects only its own property.
                query.Property(e => e.WorkflowStatusId).HasColumnName("status_id");
            });
        }
    }
}
