/*
 * Registers DependencyQueryModel as a keyless entity type and binds each of its properties to a
 * snake_case column name, so rows returned under those column names can be materialized into it.
 * With no key, EF Core does not track these objects and cannot insert, update or delete them
 * through SaveChanges; the type only receives read results.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class DependencyQueryModelConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<DependencyQueryModel>(query =>
            {
                // Without HasNoKey, EF Core would look for a primary key by convention and throw
                // during model building when none is found; keyless types also get no identity
                // resolution, so equal rows become separate objects.
                query.HasNoKey();
                query.Property(e => e.DependencyId).HasColumnName("dependency_id");
                query.Property(e => e.Server).HasColumnName("server");
                query.Property(e => e.Database).HasColumnName("database");
                query.Property(e => e.Schema).HasColumnName("schema");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Type).HasColumnName("type");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.ObjectTitle).HasColumnName("object_title");
                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.ObjectSubtype).HasColumnName("object_subtype");
                query.Property(e => e.ObjectSource).HasColumnName("object_source");
                query.Property(e => e.ObjectStatus).HasColumnName("object_status");
                query.Property(e => e.DatabaseId).HasColumnName("database_id");
                query.Property(e => e.DatabaseTitle).HasColumnName("database_title");
                // The column name is plural while the property is singular, so the SQL feeding
                // this type must return the column as multiple_schemas.
                query.Property(e => e.MultipleSchema).HasColumnName("multiple_schemas");
                query.Property(e => e.DatabaseType).HasColumnName("database_type");
                query.Property(e => e.TableName).HasColumnName("table_name");
                query.Property(e => e.TableTitle).HasColumnName("table_title");
                query.Property(e => e.ShowSchema).HasColumnName("show_schema");
                query.Property(e => e.ShowSchemaOverride).HasColumnName("show_schema_override");
            });
        }
    }
}
