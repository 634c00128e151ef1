/*
 * Registers ObjectFeedbackIDsResult as a keyless query shape, binding its four properties to the
 * feedback_id, creation_date, type and resolved result columns.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    internal static class ObjectFeedbackIDsResultConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ObjectFeedbackIDsResult>(query =>
            {
                // Keyless results are read-only. EF Core does not track them, so they cannot be
                // added or updated through the context, and rows with the same feedback_id stay
                // separate.
                query.HasNoKey();

                query.Property(e => e.FeedbackId).HasColumnName("feedback_id");
                query.Property(e => e.CreationDate).HasColumnName("creation_date");
                query.Property(e => e.Type).HasColumnName("type");
                query.Property(e => e.Resolved).HasColumnName("resolved");
            });
        }
    }
}
