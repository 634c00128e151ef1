/*
 * Describes the visualization object type on top of the report-like defaults. It changes only its
 * identity, its icons and its labels. It supplies an icon for each object state (plain, deleted,
 * new, updated and user) and renames the columns concept to fields.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class VisualizationObjectTypeSupport : ReportLikeObjectTypeSupport
    {
        /// <summary>
        /// All other behaviour comes from ReportLikeObjectTypeSupport.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Visualization;

        public override Image AddNewObjectLargeImage => Resources.Resources.visualization_add_32;
        public override Image AddNewObjectImage => Resources.Resources.visualization_add_16;

        public override Image DesignObjectLargeImage => Resources.Resources.design_visualization_32;
        public override Image DesignObjectImage => Resources.Resources.design_visualization_16;

        public override Image ObjectTypeImage => Resources.Resources.visualization_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.visualization_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.visualization_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.visualization_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.visualization_user_16;

        /// <summary>
        /// Columns of a visualization are shown as "Fields", and new ones are named "field".
        /// </summary>
        public override string ColumnsTabCaption => "Fields";

        public override string NewColumnDefaultName => "field";
        public override string NewParameterDefaultName => "parameter";

        /// <summary>
        /// The plural name "visualizations" identifies this type in export menus.
        /// </summary>
        public override string ExportMenuType => "visualizations";
    }
}
