using System.Collections.Generic;
using System.Linq;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.CustomFields
{
    /// <summary>
    /// The repository's custom fields, read through the signed-in unit of work.
    /// </summary>
    public class CustomFieldsSupport : BaseCustomFieldsSupport
    {
        /// <summary>
        /// Reads at most <paramref name="customFieldsLimit"/> custom fields, the licence's limit;
        /// with <paramref name="idsToLoad"/> only those fields are kept.
        /// </summary>
        public override void LoadCustomFields(int customFieldsLimit, IEnumerable<int> idsToLoad = null)
        {
            var ids = idsToLoad?.ToHashSet();
            Fields = StaticData.UnitOfWork.CustomField.GetCustomFields(customFieldsLimit)
                .Where(field => ids == null || ids.Contains(field.CustomFieldId))
                .Select(field => new CustomFieldRowExtended(field))
                .ToList();
        }

        /// <summary>
        /// Reads the values used so far in each field shown for the object type (all fields
        /// without one), offered as the field's definition values.
        /// </summary>
        public override void LoadDistinctValues(SharedObjectTypeEnum.ObjectType? objectType)
        {
            foreach (var field in GetVisibleFields(objectType) ?? new List<CustomFieldRowExtended>())
            {
                field.SetDefinitionValues(StaticData.UnitOfWork.CustomField.GetCustomFieldDistinctValues(field.CustomFieldId));
            }
        }
    }
}
