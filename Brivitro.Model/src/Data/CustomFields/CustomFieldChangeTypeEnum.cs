using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Kinds of change of a custom field's general type (to a tag, to a choice list, back to a normal field ...).
    /// </summary>
    public static class CustomFieldChangeTypeEnum
    {
        public enum GeneralTypeChangeEnum
        {
            Changed,
            Enriched,
            Normalized,
            Tag,
            ToChoice,
            ToNormal
        }
    }
}
