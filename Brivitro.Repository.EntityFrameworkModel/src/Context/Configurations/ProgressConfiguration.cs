/*
 * Registers two keyless query-result types with EF Core and binds every property to an explicit
 * snake_case column name. Neither type has a key, so EF Core can read rows into them but cannot
 * track, insert or update them. The two mappings share the same block of paired value and total
 * columns. The second type adds id and object_type, so the same figures can be returned per
 * object. Configure must run while the model is being built, because property mappings cannot be
 * added once the model is finalized.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Microsoft.EntityFrameworkCore;
namespace Brivitro.Repository.EntityFrameworkModel.Context.Configurations
{
    static class ProgressConfiguration
    {
        public static void Configure(ModelBuilder modelBuilder)
        {
            // Properties come in pairs, an achieved value and its Total counterpart. Each is read
            // only from the column named here, so a result set that lacks one of these names
            // cannot be materialized.
            modelBuilder.Entity<ProgressObject>(query =>
            {
                // With no key, EF Core does no identity resolution. Rows that are identical come
                // back as separate objects, and none of them are change-tracked.
                query.HasNoKey();
                query.Property(e => e.Points).HasColumnName("points");
                query.Property(e => e.Total).HasColumnName("total");
                query.Property(e => e.ObjectPoints).HasColumnName("object_points");
                query.Property(e => e.TotalObjectPoints).HasColumnName("total_object_points");
                query.Property(e => e.ColumnsPoints).HasColumnName("columns_points");
                query.Property(e => e.TotalColumnsPoints).HasColumnName("total_columns_points");
                query.Property(e => e.TrFkRelationsPoints).HasColumnName("tr_fk_relations_points");
                query.Property(e => e.TotalTrFkRelationsPoints).HasColumnName("total_tr_fk_relations_points");
                query.Property(e => e.TrPkRelationsPoints).HasColumnName("tr_pk_relations_points");
                query.Property(e => e.TotalTrPkRelationsPoints).HasColumnName("total_tr_pk_relations_points");
                query.Property(e => e.TriggersPoints).HasColumnName("triggers_points");
                query.Property(e => e.TotalTriggersPoints).HasColumnName("total_triggers_points");
                query.Property(e => e.KeysPoints).HasColumnName("keys_points");
                query.Property(e => e.TotalKeysPoints).HasColumnName("total_keys_points");
                query.Property(e => e.ParametersPoints).HasColumnName("parameters_points");
                query.Property(e => e.TotalParametersPoints).HasColumnName("total_parameters_points");
                query.Property(e => e.ApprovedLookupValuesPoints).HasColumnName("approved_lookup_values_points");
                query.Property(e => e.TotalApprovedLookupValuesPoints).HasColumnName("total_approved_lookup_values_points");
                // The column name leaves out the "for" in the property name. The query must
                // produce review_lookup_values_points, not for_review_lookup_values_points.
                query.Property(e => e.ForReviewLookupValuesPoints).HasColumnName("review_lookup_values_points");
                query.Property(e => e.TotalForReviewLookupValuesPoints).HasColumnName("total_review_lookup_values_points");
                // The word order here, lookup_rejected, differs from the total column,
                // total_rejected_lookup. Each name has to match the query output exactly as
                // written.
                query.Property(e => e.RejectedLookupValuesPoints).HasColumnName("lookup_rejected_values_points");
                query.Property(e => e.TotalRejectedLookupValuesPoints).HasColumnName("total_rejected_lookup_values_points");
            });
            // This repeats the column list above with id and object_type added. Any renamed column
            // must be changed in both mappings, or one of the two result types will stop loading.
            modelBuilder.Entity<ProgressWithIdAndTypeObject>(query =>
            {
                query.HasNoKey();

                // Id and ObjectType are not declared as a key. Two rows with the same pair are
                // therefore not merged; each becomes its own object.
                query.Property(e => e.Id).HasColumnName("id");
                query.Property(e => e.ObjectType).HasColumnName("object_type");
                query.Property(e => e.Points).HasColumnName("points");
                query.Property(e => e.Total).HasColumnName("total");
                query.Property(e => e.ObjectPoints).HasColumnName("object_points");
                query.Property(e => e.TotalObjectPoints).HasColumnName("total_object_points");
                query.Property(e => e.ColumnsPoints).HasColumnName("columns_points");
                query.Property(e => e.TotalColumnsPoints).HasColumnName("total_columns_points");
                query.Property(e => e.TrFkRelationsPoints).HasColumnName("tr_fk_relations_points");
                query.Property(e => e.TotalTrFkRelationsPoints).HasColumnName("total_tr_fk_relations_points");
                query.Property(e => e.TrPkRelationsPoints).HasColumnName("tr_pk_relations_points");
                query.Property(e => e.TotalTrPkRelationsPoints).HasColumnName("total_tr_pk_relations_points");
                query.Property(e => e.TriggersPoints).HasColumnName("triggers_points");
                query.Property(e => e.TotalTriggersPoints).HasColumnName("total_triggers_points");
                query.Property(e => e.KeysPoints).HasColumnName("keys_points");
                query.Property(e => e.TotalKeysPoints).HasColumnName("total_keys_points");
                query.Property(e => e.ParametersPoints).HasColumnName("parameters_points");
                query.Property(e => e.TotalParametersPoints).HasColumnName("total_parameters_points");
                query.Property(e => e.ApprovedLookupValuesPoints).HasColumnName("approved_lookup_values_points");
                query.Property(e => e.TotalApprovedLookupValuesPoints).HasColumnName("total_approved_lookup_values_points");
                // This carries the same irregular names as the first mapping:
                // review_lookup_values_points here and lookup_rejected_values_points two lines
                // below.
                query.Property(e => e.ForReviewLookupValuesPoints).HasColumnName("review_lookup_values_points");
                query.Property(e => e.TotalForReviewLookupValuesPoints).HasColumnName("total_review_lookup_values_points");
                query.Property(e => e.RejectedLookupValuesPoints).HasColumnName("lookup_rejected_values_points");
                query.Property(e => e.TotalRejectedLookupValuesPoints).HasColumnName("total_rejected_lookup_values_points");
            });
        }
    }
}
