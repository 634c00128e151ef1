/*
 * Describes the package object type on the procedure-like base. It overrides its icons for adding,
 * designing and each change state, and sets its export menu key. Script parsing and PDF export are
 * not set here, so they keep the base values, as for ETL programs.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class PackageObjectTypeSupport : ProcedureLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Package;
    public override Image AddNewObjectLargeImage => Resources.Resources.package_add_32;
    public override Image AddNewObjectImage => Resources.Resources.package_add_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_package_32;
    public override Image DesignObjectImage => Resources.Resources.design_package_16;
    public override Image ObjectTypeImage => Resources.Resources.package_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.package_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.package_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.package_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.package_user_16;
    public override string ExportMenuType => "packages";
}
