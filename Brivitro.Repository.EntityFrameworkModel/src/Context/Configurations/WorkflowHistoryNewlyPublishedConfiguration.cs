/*
 * Maps the keyless WorkflowHistoryNewlyPublished result, whose rows identify an object by type and
 * id and carry a creation date. Any raw query feeding it must return columns named object_type,
 * object_id and creation_date.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class WorkflowHistoryNewlyPublishedConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<WorkflowHistoryNewlyPublished>(query =>
            {
                query.HasNoKey();
                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
            });
        }
    }
}
