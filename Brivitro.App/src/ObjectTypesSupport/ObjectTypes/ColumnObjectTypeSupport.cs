/*
 * Describes the Column type with base defaults, except that history is kept and columns may be
 * dragged.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ColumnObjectTypeSupport: BaseObjectTypeSupport
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Column;

        public override bool HasHistory => true;
        public override bool IsTypeAllowedForDragging => true;
    }
}
