/*
 * Registers NotificationObjectLinkInfo as a keyless query shape whose twenty-five properties are
 * each bound to a snake_case result column. The columns describe a linked object alongside its
 * parent (name, title, type, subtype, schema, status and source). They also carry notification,
 * feedback and link identifiers and a permission flag. Configure must be called while the model is
 * being built.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class NotificationObjectLinkInfoConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<NotificationObjectLinkInfo>(query =>
            {
                // Keyless rows are materialized without change tracking or identity resolution, so
                // they cannot be saved back, and duplicate rows are returned as they are.
                query.HasNoKey();

                // A query feeding this type must alias its columns to these exact names. For
                // example, a column returned as parent_object_id fills ParentObjectId, while a
                // mapped column missing from the result set makes EF Core fail the query.
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.HasPermission).HasColumnName("has_permission");
                query.Property(e => e.LinkId).HasColumnName("link_id");
                query.Property(e => e.NotificationId).HasColumnName("notification_id");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.Subtype).HasColumnName("subtype");
                query.Property(e => e.Name).HasColumnName("name");
                query.Property(e => e.Title).HasColumnName("title");
                query.Property(e => e.ParentObjectId).HasColumnName("parent_object_id");
                query.Property(e => e.ContainerId).HasColumnName("container_id");
                query.Property(e => e.ParentName).HasColumnName("parent_name");
                query.Property(e => e.ParentTitle).HasColumnName("parent_title");
                query.Property(e => e.ParentType).HasColumnName("parent_type");
                query.Property(e => e.ParentSubtype).HasColumnName("parent_subtype");
                // The object and its parent each have their own schema, status and source columns.
                // Swapping the parent_ and plain names would silently cross the two sets of
                // values.
                query.Property(e => e.Schema).HasColumnName("schema");
                query.Property(e => e.ParentSchema).HasColumnName("parent_schema");
                query.Property(e => e.ParentStatus).HasColumnName("parent_status");
                query.Property(e => e.ParentSource).HasColumnName("parent_source");
                query.Property(e => e.Status).HasColumnName("status");
                query.Property(e => e.Source).HasColumnName("source");
                query.Property(e => e.IconId).HasColumnName("icon_id");
                query.Property(e => e.Dbms).HasColumnName("dbms");
                query.Property(e => e.Path).HasColumnName("path");
                query.Property(e => e.IsPrimaryKey).HasColumnName("is_primary_key");
            });
        }
    }
}
