/*
 * Binds a mask name to one classificator and supplies five custom field values, with comments,
 * audit metadata and optional built-in and source ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class ClassificatorRules
{
    public int ClassificatorRuleId { get; set; }

    public int? BuiltInId { get; set; }

    public int ClassificatorId { get; set; }

    /// <summary>
    /// The mask is referenced by its name text rather than by an id, and there is no navigation to
    /// ClassificatorMasks.
    /// </summary>
    public string MaskName { get; set; }

    public string CustomField1Value { get; set; }

    public string CustomField2Value { get; set; }

    public string CustomField3Value { get; set; }

    public string CustomField4Value { get; set; }

    public string CustomField5Value { get; set; }

    public string Comments { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public int? SourceId { get; set; }

    /// <summary>
    /// Owning classificator for this rule, paired with ClassificatorId.
    /// </summary>
    public virtual Classificators Classificator { get; set; }
}
