/*
 * Maps the keyless AreaDomainLinkedObject query shape onto snake_case result columns so Entity
 * Framework can build objects from query rows. Each property is bound by column name, so any SQL
 * that feeds this type must return columns with exactly these names.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class AreaDomainLinkedObjectConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<AreaDomainLinkedObject>(query =>
            {
                // Keyless means Entity Framework only reads these rows: it never tracks or saves
                // them, and the result needs no unique column. Without this call the model would
                // demand a primary key, because LinkId does not match the Id naming convention.
                query.HasNoKey();
                query.Property(e => e.LinkId).HasColumnName("link_id");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.ObjectPath).HasColumnName("object_path");
                query.Property(e => e.ObjectSchema).HasColumnName("object_schema");
                query.Property(e => e.ObjectName).HasColumnName("object_name");
                query.Property(e => e.ObjectTitle).HasColumnName("object_title");
                // Properties ending in String read columns without that suffix, so object_type
                // fills ObjectTypeString. Renaming the property or the column breaks the binding.
                query.Property(e => e.ObjectTypeString).HasColumnName("object_type");
                query.Property(e => e.ObjectSubtypeString).HasColumnName("object_subtype");
                query.Property(e => e.ObjectSourceString).HasColumnName("object_source");
                query.Property(e => e.ObjectStatusString).HasColumnName("object_status");
                query.Property(e => e.ParentObjectId).HasColumnName("parent_object_id");
                query.Property(e => e.ParentObjectTypeString).HasColumnName("parent_object_type");
                query.Property(e => e.ParentObjectSubtypeString).HasColumnName("parent_object_subtype");
                query.Property(e => e.ParentObjectSourceString).HasColumnName("parent_object_source");
                // The container columns arrive in the same row as the object and parent columns.
                query.Property(e => e.ContainerId).HasColumnName("container_id");
                query.Property(e => e.ContainerHost).HasColumnName("container_host");
                query.Property(e => e.ContainerTypeString).HasColumnName("container_type");
                query.Property(e => e.ContainerClassString).HasColumnName("container_class");
                query.Property(e => e.ContainerTitle).HasColumnName("container_title");
                query.Property(e => e.ContainerShowSchema).HasColumnName("container_show_schema");
                query.Property(e => e.ContainerShowSchemaOverride).HasColumnName("container_show_schema_override");
                query.Property(e => e.SourceDatabaseType).HasColumnName("source_database_type");
            });
        }
    }
}
