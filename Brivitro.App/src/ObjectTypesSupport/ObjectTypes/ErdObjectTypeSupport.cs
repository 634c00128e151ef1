/*
 * Registers the ERD diagram object type, and every other member keeps its base value.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class ErdObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.ErdDiagram;
}
