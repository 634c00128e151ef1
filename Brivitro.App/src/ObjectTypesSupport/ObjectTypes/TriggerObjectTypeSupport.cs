/*
 * Maps the Trigger object type onto BaseObjectTypeSupport, overriding only its enum value and
 * turning HasHistory on.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class TriggerObjectTypeSupport : BaseObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Trigger;
        public override bool HasHistory => true;
    }
}
