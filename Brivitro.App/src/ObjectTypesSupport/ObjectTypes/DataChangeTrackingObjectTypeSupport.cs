/*
 * Describes the DataChangeTracking type on top of TableLikeObjectTypeSupport. It has its own add
 * caption and its own add, design, bulk-add and tree icons, the CDC node type, the
 * data_change_trackings export menu type and script editing in design.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class DataChangeTrackingObjectTypeSupport: TableLikeObjectTypeSupport
    {
        #region Overriden methods and properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.DataChangeTracking;

        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.CDC;

        public override string ExportMenuType => "data_change_trackings";

        /// <summary>
        /// Caption for the add action; the other table-like types here leave it to the parent
        /// chain.
        /// </summary>
        public override string AddNewObjectCaption => "Data Change Tracking";

        public override Image AddNewObjectLargeImage => Resources.Resources.data_change_tracking_add_32;

        public override Image AddNewObjectImage => Resources.Resources.data_change_tracking_add_16;

        public override Image DesignObjectLargeImage => Resources.Resources.design_data_change_tracking_32;

        public override Image DesignObjectImage => Resources.Resources.design_data_change_tracking_16;

        /// <summary>
        /// Only the plain tree icon is set; the deleted, new, updated and user icons are left to
        /// the parent chain, unlike in CubeObjectTypeSupport.
        /// </summary>
        public override Image ObjectTypeImage => Resources.Resources.data_change_tracking_16;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_data_change_tracking_16;

        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_data_change_tracking_32;

        public override bool CanEditScriptInDesign => true;
        #endregion
    }
}
