/*
 * Registers FeedbackCommentsResult as a keyless, untracked result type and maps nine of its
 * properties to the snake_case columns a comment query returns.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackCommentResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackCommentsResult>(query =>
            {
                query.HasNoKey();
                // Each name must match a result-set column exactly: when raw SQL is materialized,
                // EF Core matches columns by name, and a mapped column missing from the results
                // raises an error instead of leaving the property empty.
                query.Property(e => e.CommentId).HasColumnName("comment_id");
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.UserId).HasColumnName("user_id");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.LastModificationDate).HasColumnName("last_modification_date");
                query.Property(e => e.Comment).HasColumnName("comment");
                query.Property(e => e.Login).HasColumnName("login");
                query.Property(e => e.Action).HasColumnName("action");
                query.Property(e => e.Name).HasColumnName("name");
            });
        }
    }
}
