using Brivitro.Model.Data.Common.CustomFieldsBase;

namespace Brivitro.Model.Data.Common.CustomFields
{
    /// <summary>
    /// Custom field values of one object as text, by one-based ordinal position (field1 is
    /// position 1), together with the positions that are active.
    /// </summary>
    public class CustomFieldsData : CustomFieldsDataBase<string>
    {
    }
}
