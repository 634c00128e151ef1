/*
 * Maps the UnresolvedEntity object type onto BaseObjectTypeSupport and overrides nothing besides
 * that enum value.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class UnresolvedEntityObjectTypeSupport : BaseObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.UnresolvedEntity;
    }
}
