/*
 * Maps FeedbackPermissionResult as a keyless type reading feedback_id, permission_id and
 * action_code, so each row pairs one feedback id with a permission id and an action code,
 * untracked.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackPermissionResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackPermissionResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.PermissionId).HasColumnName("permission_id");
                query.Property(e => e.ActionCode).HasColumnName("action_code");
            });
        }
    }
}
