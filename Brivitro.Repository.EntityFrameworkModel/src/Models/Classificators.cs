/*
 * Describes a classificator with a title, display name and description in raw, plain and search
 * forms, plus five parallel custom field slots. Each slot N has a name, an optional custom field
 * id and class id with matching navigations, a definition text and two profiling settings, so a
 * change to one slot's shape usually needs the same change in all five. ClassificatorRules lists
 * the rules belonging to it.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class Classificators : IDescription
{
    public int ClassificatorId { get; set; }

    public int? BuiltInId { get; set; }

    public string Title { get; set; }
    public int? SourceId { get; set; }
    /// <summary>
    /// From here each numbered group repeats once per slot, 1 through 5, and the number ties a name
    /// to the id, class id, definition, profiling settings and navigations of the same slot.
    /// </summary>
    public string CustomField1Name { get; set; }

    public string CustomField2Name { get; set; }

    public string CustomField3Name { get; set; }

    public string CustomField4Name { get; set; }

    public string CustomField5Name { get; set; }

    /// <summary>
    /// Nullable ids of the custom field placed in each slot, each paired with the CustomFieldN
    /// navigation of the same number.
    /// </summary>
    public int? CustomField1Id { get; set; }

    public int? CustomField2Id { get; set; }

    public int? CustomField3Id { get; set; }

    public int? CustomField4Id { get; set; }

    public int? CustomField5Id { get; set; }

    /// <summary>
    /// Nullable class ids per slot, each paired with the CustomFieldNClass navigation of the same
    /// number.
    /// </summary>
    public int? CustomField1ClassId { get; set; }

    public int? CustomField2ClassId { get; set; }

    public int? CustomField3ClassId { get; set; }

    public int? CustomField4ClassId { get; set; }

    public int? CustomField5ClassId { get; set; }

    public string CustomField1Definition { get; set; }

    public string CustomField2Definition { get; set; }

    public string CustomField3Definition { get; set; }

    public string CustomField4Definition { get; set; }

    public string CustomField5Definition { get; set; }

    /// <summary>
    /// Both profiling settings for every slot are typed as strings rather than bool, so each value
    /// has to be read as text.
    /// </summary>
    public string CustomField1ProfilingDisabled { get; set; }

    public string CustomField1ProfilingValuesDisabled { get; set; }

    public string CustomField2ProfilingDisabled { get; set; }

    public string CustomField2ProfilingValuesDisabled { get; set; }

    public string CustomField3ProfilingDisabled { get; set; }

    public string CustomField3ProfilingValuesDisabled { get; set; }

    public string CustomField4ProfilingDisabled { get; set; }

    public string CustomField4ProfilingValuesDisabled { get; set; }

    public string CustomField5ProfilingDisabled { get; set; }

    public string CustomField5ProfilingValuesDisabled { get; set; }

    public string Description { get; set; }
    public string DescriptionPlain { get; set; }
    public string DescriptionSearch { get; set; }

    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }

    public string DisplayName { get; set; }

    /// <summary>
    /// Per-slot navigations pair a CustomFields and a CustomFieldClasses reference with the
    /// matching nullable id columns above.
    /// </summary>
    public virtual CustomFields CustomField1 { get; set; }

    public virtual CustomFieldClasses CustomField1Class { get; set; }

    public virtual CustomFields CustomField2 { get; set; }

    public virtual CustomFieldClasses CustomField2Class { get; set; }

    public virtual CustomFields CustomField3 { get; set; }

    public virtual CustomFieldClasses CustomField3Class { get; set; }

    public virtual CustomFields CustomField4 { get; set; }

    public virtual CustomFieldClasses CustomField4Class { get; set; }

    public virtual CustomFields CustomField5 { get; set; }

    public virtual CustomFieldClasses CustomField5Class { get; set; }

    public virtual ICollection<ClassificatorRules> ClassificatorRules { get; set; }

    /// <summary>
    /// Only ClassificatorRules gets an empty list; the ten slot navigations stay null on a new
    /// instance until set.
    /// </summary>
    public Classificators()
    {
        ClassificatorRules = new List<ClassificatorRules>();
    }
}
