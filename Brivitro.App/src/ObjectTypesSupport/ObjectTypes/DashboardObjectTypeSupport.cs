/*
 * Describes the Dashboard type on top of ReportLikeObjectTypeSupport. It supplies dashboard icons
 * for adding, designing and each tree state, the dashboards export menu type and its own caption
 * for the columns tab.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Shared.Enums;
using System.Drawing;
using Brivitro.Resources;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Unlike CubeObjectTypeSupport, no bulk-add images are given, so those come from the parent
    /// chain.
    /// </summary>
    public class DashboardObjectTypeSupport : ReportLikeObjectTypeSupport
    {
        #region Overriden methods, properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Dashboard;
        public override Image AddNewObjectLargeImage => Resources.Resources.dashboard_add_32;
        public override Image AddNewObjectImage => Resources.Resources.dashboard_add_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_dashboard_32;
        public override Image DesignObjectImage => Resources.Resources.design_dashboard_16;
        public override Image ObjectTypeImage => Resources.Resources.dashboard_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.dashboard_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.dashboard_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.dashboard_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.dashboard_user_16;
        /// <summary>
        /// Dashboards show their column-level items under this caption; no default name for a new
        /// column is set here.
        /// </summary>
        public override string ColumnsTabCaption => "Visualizations and fields";
        public override string ExportMenuType => "dashboards";
        #endregion
    }
}
