/*
 * Configures FeedbackLinkResult as a keyless entity whose properties read the columns of a
 * feedback-link query: the linked object's own fields, a parallel set of parent_* fields, and the
 * dbms and icon_id columns. With no key, EF Core gives every row its own untracked instance and
 * never saves these objects.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackLinkResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackLinkResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.LinkId).HasColumnName("link_id");
                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                // No relationship is configured here for container_id or parent_object_id; they
                // are read as plain values, and EF Core neither joins nor loads anything through
                // them.
                query.Property(e => e.ContainerId).HasColumnName("container_id");
                query.Property(e => e.Schema).HasColumnName("schema");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Title).HasColumnName("title");
                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.Subtype).HasColumnName("subtype");
                query.Property(e => e.Path).HasColumnName("path");
                // The parent_* columns feed the Parent* properties the same way the unprefixed
                // columns feed the object's own fields, so the query must return every one of them
                // under exactly these names.
                query.Property(e => e.ParentSchema).HasColumnName("parent_schema");
                query.Property(e => e.ParentName).HasColumnName("parent_name");
                query.Property(e => e.ParentTitle).HasColumnName("parent_title");
                query.Property(e => e.ParentSource).HasColumnName("parent_source");
                query.Property(e => e.ParentStatus).HasColumnName("parent_status");
                query.Property(e => e.ParentObjectId).HasColumnName("parent_object_id");
                query.Property(e => e.Dbms).HasColumnName("dbms");
                query.Property(e => e.IconId).HasColumnName("icon_id");
                query.Property(e => e.ParentType).HasColumnName("parent_type");
                query.Property(e => e.ParentSubtype).HasColumnName("parent_subtype");
            });
        }
    }
}
