/*
 * Binds the ColumnPK object type to the base descriptor with no overridden defaults.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class ColumnPKObjectTypeSupport: BaseObjectTypeSupport
    {
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.ColumnPK;
    }
}
