/*
 * Describes the Cube type on top of TableLikeObjectTypeSupport. It swaps in cube icons for adding,
 * bulk adding, designing and each tree state, lets the script be edited in design, and assigns the
 * Cube node type and the cubes export menu type.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// Anything not overridden here comes from TableLikeObjectTypeSupport or, below it,
    /// BaseObjectTypeSupport.
    /// </summary>
    public class CubeObjectTypeSupport : TableLikeObjectTypeSupport
    {
        #region Overriden methods, properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Cube;
        public override Image AddNewObjectLargeImage => Resources.Resources.cube_add_32;
        public override Image AddNewObjectImage => Resources.Resources.cube_add_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_cube_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_cube_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_cube_32;
        public override Image DesignObjectImage => Resources.Resources.design_cube_16;
        public override Image ObjectTypeImage => Resources.Resources.cube_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.cube_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.cube_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.cube_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.cube_user_16;
        public override bool CanEditScriptInDesign => true;
        /// <summary>
        /// The columns tab is relabelled for cubes, and a new column's default name is dimension to
        /// match.
        /// </summary>
        public override string ColumnsTabCaption => "Dimensions and measures";
        public override string NewColumnDefaultName => "dimension";
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Cube;
        public override string ExportMenuType => "cubes";
        #endregion
    }
}
