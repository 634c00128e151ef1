/*
 * Maps FeedbackIDsResult as a keyless type over three columns (feedback_id, creation_date,
 * last_activity_date), so query rows are read into it without change tracking and never written
 * back.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class FeedbackIDsResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<FeedbackIDsResult>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.FeedbackID).HasColumnName("feedback_id");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.LastActivityDate).HasColumnName("last_activity_date");
            });
        }
    }
}
