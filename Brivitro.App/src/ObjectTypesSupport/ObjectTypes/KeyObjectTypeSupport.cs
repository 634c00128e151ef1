/*
 * Registers the key object type and turns on history for it, while every other member keeps its
 * base value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class KeyObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Key;
    public override bool HasHistory => true;
}
