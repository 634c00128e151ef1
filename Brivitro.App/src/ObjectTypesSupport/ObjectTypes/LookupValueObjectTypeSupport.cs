/*
 * Registers the lookup value object type and enables history for it, while everything else keeps
 * its base value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class LookupValueObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.LookupValue;
    public override bool HasHistory => true;
}
