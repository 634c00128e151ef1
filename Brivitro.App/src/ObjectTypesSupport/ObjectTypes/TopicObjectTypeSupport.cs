/*
 * Describes the Topic object type as a TableLikeObjectTypeSupport. It sets the enum value and the
 * icons for adding, bulk adding and designing it and for showing it as plain, deleted, new,
 * updated or user. It also gives the tree node type, the export menu key and column captions.
 * Every member is a constant expression-bodied property, so the class holds no state.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class TopicObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Topic;

        public override Image AddNewObjectLargeImage => Resources.Resources.topic_add_32;

        public override Image AddNewObjectImage => Resources.Resources.topic_add_16;

        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_topic_32;

        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_topic_16;

        public override Image DesignObjectLargeImage => Resources.Resources.design_topic_32;

        public override Image DesignObjectImage => Resources.Resources.design_topic_16;

        public override Image ObjectTypeImage => Resources.Resources.topic_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.topic_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.topic_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.topic_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.topic_user_16;
        /// <summary>
        /// The property type allows null, but Topic always returns its own node type.
        /// </summary>
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Topic;
        public override string ExportMenuType => "topics";
        /// <summary>
        /// Topic columns are called fields, so the tab caption and the default new-column name both
        /// use that word.
        /// </summary>
        public override string ColumnsTabCaption => "Fields";
        public override string NewColumnDefaultName => "field";
    }
}
