/*
 * Maps a keyless result type with four properties onto the columns result, comment, feedback_id
 * and type. EF Core can read these rows but will not track or save them.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Microsoft.EntityFrameworkCore;
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class ResolvedFeedbackResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ResolvedFeedbacksResult>(query =>
            {
                query.HasNoKey();

                query.Property(e => e.Result).HasColumnName("result");
                query.Property(e => e.Comment).HasColumnName("comment");
                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.Type).HasColumnName("type");
            });
        }
    }
}
