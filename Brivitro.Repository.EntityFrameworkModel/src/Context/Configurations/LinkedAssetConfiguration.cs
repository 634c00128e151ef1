/*
 * Registers BaseLinkedAssetQueryModel as a keyless query shape so that linked-asset query results
 * can be read into it. Each of its eight configured properties is bound to a snake_case result
 * column. No keys, relationships or tables are defined here.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class LinkedAssetConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<BaseLinkedAssetQueryModel>(query =>
            {
                // Without a key the rows are never tracked. The same object can therefore appear
                // in several rows without EF Core merging them into one instance.
                query.HasNoKey();

                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.TermSubtype).HasColumnName("term_subtype");
                query.Property(e => e.ObjectId).HasColumnName("object_id");
                query.Property(e => e.IsImportant).HasColumnName("is_important");
                query.Property(e => e.IsChildImportant).HasColumnName("is_child_important");
                query.Property(e => e.IsContextContainer).HasColumnName("is_context_container");
                query.Property(e => e.AreaLinkId).HasColumnName("area_link_id");
                query.Property(e => e.DomainLinkId).HasColumnName("domain_link_id");
            });
        }
    }
}
