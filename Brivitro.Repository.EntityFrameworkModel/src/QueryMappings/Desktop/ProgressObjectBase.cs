/*
 * Shared shape for progress counts: an overall Points and Total pair plus earned and total points
 * for objects, columns, foreign and primary key relations, triggers, keys, parameters, and
 * approved, for-review and rejected lookup values. Every value is nullable.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;

public abstract class ProgressObjectBase : Brivitro.Model.Data.Progress.INodeProgress
{
    public int? Points { get; set; }
    public int? Total { get; set; }
    public int? ObjectPoints { get; set; }
    public int? TotalObjectPoints { get; set; }
    public int? ColumnsPoints { get; set; }
    public int? TotalColumnsPoints { get; set; }
    public int? TrFkRelationsPoints { get; set; }
    public int? TotalTrFkRelationsPoints { get; set; }
    public int? TrPkRelationsPoints { get; set; }
    public int? TotalTrPkRelationsPoints { get; set; }
    public int? TriggersPoints { get; set; }
    public int? TotalTriggersPoints { get; set; }
    public int? KeysPoints { get; set; }
    public int? TotalKeysPoints { get; set; }
    public int? ParametersPoints { get; set; }
    public int? TotalParametersPoints { get; set; }
    /// <summary>
    /// The six lookup value counts have internal setters, so only this assembly can assign them,
    /// unlike the public pairs above.
    /// </summary>
    public int? ApprovedLookupValuesPoints { get; internal set; }
    public int? TotalApprovedLookupValuesPoints { get; internal set; }
    public int? ForReviewLookupValuesPoints { get; internal set; }
    public int? TotalForReviewLookupValuesPoints { get; internal set; }
    public int? RejectedLookupValuesPoints { get; internal set; }
    public int? TotalRejectedLookupValuesPoints { get; internal set; }
}
