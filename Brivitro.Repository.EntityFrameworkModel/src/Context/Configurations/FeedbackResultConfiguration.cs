/*
 * Registers FeedbackResult as a keyless entity type and maps eleven of its properties to the
 * snake_case columns of a feedback query, with the login and user_name columns read beside
 * user_id. The objects come from query results only and are not change-tracked.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackResult>(query =>
            {
                // Being keyless, two rows with the same feedback_id value become two separate
                // objects; EF Core does no identity resolution for this type.
                query.HasNoKey();
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.UserId).HasColumnName("user_id");
                query.Property(e => e.Login).HasColumnName("login");
                query.Property(e => e.UserName).HasColumnName("user_name");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.LastModificationDate).HasColumnName("last_modification_date");
                query.Property(e => e.Type).HasColumnName("type");
                query.Property(e => e.Comment).HasColumnName("comment");
                query.Property(e => e.Rating).HasColumnName("rating");
                query.Property(e => e.Resolved).HasColumnName("resolved");
                query.Property(e => e.LastActivityDate).HasColumnName("last_activity_date");
            });
        }
    }
}
