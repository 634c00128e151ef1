/*
 * Registers a keyless read model for feedback rows joined with a linked object, that object's
 * parent and the user's name, binding each property of FeedbackWithLinkResult to a snake_case
 * column. Configure takes the ModelBuilder while the EF Core model is being built and adds nothing
 * beyond these mappings. Rows of this type are read-only, because EF Core cannot track or save a
 * keyless type.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackWithLinkResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackWithLinkResult>(query =>
            {
                // Without a key, EF Core does no identity resolution, so two rows with identical
                // values stay two separate objects. None of them can be inserted, updated or
                // deleted through SaveChanges.
                query.HasNoKey();
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.UserId).HasColumnName("user_id");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.LastModificationDate).HasColumnName("last_modification_date");

                query.Property(e => e.Type).HasColumnName("type");
                query.Property(e => e.Comment).HasColumnName("comment");
                query.Property(e => e.Rating).HasColumnName("rating");
                query.Property(e => e.Resolved).HasColumnName("resolved");
                query.Property(e => e.LinkId).HasColumnName("link_id");

                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.Schema).HasColumnName("schema");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Title).HasColumnName("title");
                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.Subtype).HasColumnName("subtype");
                query.Property(e => e.Path).HasColumnName("path");

                // The parent_ columns mirror the linked object's columns above. Each must appear
                // by name in the result set, since a mapped column missing from a query's results
                // makes materialization fail.
                query.Property(e => e.ParentSchema).HasColumnName("parent_schema");
                query.Property(e => e.ParentName).HasColumnName("parent_name");
                query.Property(e => e.ParentTitle).HasColumnName("parent_title");
                query.Property(e => e.ParentSource).HasColumnName("parent_source");
                query.Property(e => e.ParentStatus).HasColumnName("parent_status");
                query.Property(e => e.ParentObjectId).HasColumnName("parent_object_id");
                query.Property(e => e.ParentType).HasColumnName("parent_type");
                query.Property(e => e.ParentSubtype).HasColumnName("parent_subtype");

                query.Property(e => e.UserName).HasColumnName("user_name");

                query.Property(e => e.IconId).HasColumnName("icon_id");
                query.Property(e => e.ContainerId).HasColumnName("container_id");
            });
        }
    }
}
