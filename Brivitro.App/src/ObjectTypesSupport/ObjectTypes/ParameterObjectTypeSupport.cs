/*
 * Registers the parameter object type, enables history for it and allows it to be dragged. Every
 * other member keeps its base value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class ParameterObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Parameter;
    public override bool HasHistory => true;
    public override bool IsTypeAllowedForDragging => true;
}
