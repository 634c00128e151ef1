/*
 * Describes the Source object type as a TableLikeObjectTypeSupport. It sets the enum value and the
 * icons for adding, bulk adding and designing it and for showing it as plain, deleted, new,
 * updated or user. It also gives the tree node type and the export menu key. Column captions are
 * not overridden, so they come from TableLikeObjectTypeSupport.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class SourceObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Source;
        public override Image AddNewObjectLargeImage => Resources.Resources.source_add_32;
        public override Image AddNewObjectImage => Resources.Resources.source_add_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_source_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_source_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_source_32;
        public override Image DesignObjectImage => Resources.Resources.design_source_16;
        public override Image ObjectTypeImage => Resources.Resources.source_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.source_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.source_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.source_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.source_user_16;
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Source;
        public override string ExportMenuType => "sources";
        /// <summary>
        /// Lets a source's script be edited in design, a flag that the SqlQuery and Table types
        /// also set.
        /// </summary>
        public override bool CanEditScriptInDesign => true;
    }
}
