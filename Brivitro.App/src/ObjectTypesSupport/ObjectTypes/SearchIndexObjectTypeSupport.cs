/*
 * Describes the SearchIndex object type as a TableLikeObjectTypeSupport. It sets the enum value
 * and the icon set for adding, bulk adding and designing the type and for showing it as plain,
 * deleted, new, updated or user. It also gives the tree node type, the export menu key and the
 * captions for its columns. All values are constants, either literals or images read from
 * Resources.Resources on each access.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    public class SearchIndexObjectTypeSupport : TableLikeObjectTypeSupport
    {
        public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.SearchIndex;
        public override Image AddNewObjectLargeImage => Resources.Resources.search_index_add_32;
        public override Image AddNewObjectImage => Resources.Resources.search_index_add_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_search_index_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_search_index_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_search_index_32;
        public override Image DesignObjectImage => Resources.Resources.design_search_index_16;
        public override Image ObjectTypeImage => Resources.Resources.search_index_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.search_index_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.search_index_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.search_index_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.search_index_user_16;
        /// <summary>
        /// Search index columns are called fields, so the tab caption and the default name for a
        /// new column both use that word.
        /// </summary>
        public override string ColumnsTabCaption => "Fields";
        public override string NewColumnDefaultName => "field";
        /// <summary>
        /// The property type allows null, but this type always returns the SearchIndex node.
        /// </summary>
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.SearchIndex;
        public override string ExportMenuType => "search_indexes";
    }
}
