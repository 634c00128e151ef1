/*
 * Describes the job object type on the procedure-like base. It overrides its icons for adding,
 * designing and each change state, sets its export menu key, and turns on script parsing. Other
 * members, such as PDF export, keep the base value.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class JobObjectTypeSupport : ProcedureLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Job;
    public override Image AddNewObjectLargeImage => Resources.Resources.job_add_32;
    public override Image AddNewObjectImage => Resources.Resources.job_add_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_job_32;
    public override Image DesignObjectImage => Resources.Resources.design_job_16;
    public override Image ObjectTypeImage => Resources.Resources.job_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.job_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.job_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.job_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.job_user_16;
    public override string ExportMenuType => "jobs";
    /// <summary>
    /// This is enabled here as for functions and procedures, but ETL programs and packages leave it
    /// at the base value.
    /// </summary>
    public override bool CanParseScript => true;
}
