/*
 * Pairs an export field choice with its display text and selected flag, passing both to the base
 * selectable-title object.
 */
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.Tools.Export
{
    public class OtherFieldModel : SelectWithTitleObject
    {
        public OtherFieldModel(OtherFieldEnum.OtherField field, bool isSelected) : base(OtherFieldEnum.ToStringForDisplay(field), isSelected)
        {
            Field = field;
        }

        public OtherFieldEnum.OtherField Field { get; set; }
    }
}
