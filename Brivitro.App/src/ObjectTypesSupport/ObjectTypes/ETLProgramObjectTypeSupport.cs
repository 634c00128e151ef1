/*
 * Describes the ETL program object type on the procedure-like base. It overrides only its icons
 * and export menu key, so every other member keeps the base value unchanged.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class ETLProgramObjectTypeSupport : ProcedureLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.ETLProgram;
    public override Image AddNewObjectLargeImage => Resources.Resources.etl_package_add_32;
    public override Image AddNewObjectImage => Resources.Resources.etl_package_add_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_etl_package_32;
    public override Image DesignObjectImage => Resources.Resources.design_etl_package_16;
    public override Image ObjectTypeImage => Resources.Resources.etl_package_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.etl_package_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.etl_package_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.etl_package_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.etl_package_user_16;
    /// <summary>
    /// Unlike the function, job and procedure types, this class does not set CanParseScript, so it
    /// keeps whatever the base returns.
    /// </summary>
    public override string ExportMenuType => "etl_programs";
}
