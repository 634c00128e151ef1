/*
 * Registers the module object type with its export labels and a search description label. The
 * Obsolete attribute makes the compiler warn wherever this class is referenced.
 */
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;
[Obsolete("Migrated to domain's areas with AI")]
public class ModuleObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Module;
    public override string ExportTypeLabel => "m";
    public override string ExportMenuType => "modules";
    public override string SearchDescriptionLabel => "Subject Areas descriptions";
}
