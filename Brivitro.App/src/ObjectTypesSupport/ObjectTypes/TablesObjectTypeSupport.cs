/*
 * Overrides only ObjectType, returning Tables; all other behaviour comes from
 * BaseObjectTypeSupport.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class TablesObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Tables;
}
