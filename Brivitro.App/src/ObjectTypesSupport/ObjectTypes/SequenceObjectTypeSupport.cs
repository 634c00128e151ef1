/*
 * Describes the Sequence object type as a TableLikeObjectTypeSupport. It sets the enum value and
 * the icons for adding, bulk adding and designing it and for showing it as plain, deleted, new,
 * updated or user. It also gives the tree node type, the export menu key, and the column captions.
 * Each member is a constant expression-bodied property with no state of its own.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class SequenceObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Sequence;
        public override Image AddNewObjectLargeImage => Resources.Resources.sequence_add_32;

        public override Image AddNewObjectImage => Resources.Resources.sequence_add_16;

        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_sequence_32;

        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_sequence_16;

        public override Image DesignObjectLargeImage => Resources.Resources.design_sequence_32;

        public override Image DesignObjectImage => Resources.Resources.design_sequence_16;

        public override Image ObjectTypeImage => Resources.Resources.sequence_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.sequence_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.sequence_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.sequence_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.sequence_user_16;
        /// <summary>
        /// The property type allows null, but Sequence always returns its own node type.
        /// </summary>
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Sequence;
        public override string ExportMenuType => "sequences";
        /// <summary>
        /// Sequence columns are called fields, so the tab caption and the default new-column name
        /// both use that word.
        /// </summary>
        public override string ColumnsTabCaption => "Fields";
        public override string NewColumnDefaultName => "field";
    }
}
