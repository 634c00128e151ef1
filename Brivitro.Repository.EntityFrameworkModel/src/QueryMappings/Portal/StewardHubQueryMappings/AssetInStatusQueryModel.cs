/*
 * Describes an asset with its display text, type, workflow id and audit fields, on top of the
 * members inherited from CustomFieldsData.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization;

namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

public class AssetInStatusQueryModel : CustomFieldsData
{
    public int Id { get; set; }
    public int ContainerId { get; set; }
    public string DisplayName { get; set; }
    public string DescriptionPlain { get; set; }
    public int? IconId { get; set; }
    public string Type { get; set; }
    public string Subtype { get; set; }
    public int WorkflowId { get; set; }
    /// <summary>
    /// Nullable, unlike the creation and modification dates, so an asset may have no recorded
    /// status change.
    /// </summary>
    public DateTime? LastStatusModificationDate { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
}
