/*
 * Describes the destination type to the application by overriding members of the table-like base.
 * These give its type key, node kind, export key, default column name, script-editing flag and a
 * full set of icons for adding, bulk adding, designing and each change state. All members are
 * stateless expression-bodied properties, so they can be read in any order and need no setup.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// A table-like destination with its own icon set, export key and editable script. New columns
    /// get the default name "destination".
    /// </summary>
    public class DestinationObjectTypeSupport : TableLikeObjectTypeSupport
    {
        #region Overriden methods, properties
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Destination;
        public override Image AddNewObjectLargeImage => Resources.Resources.destination_add_32;
        public override Image AddNewObjectImage => Resources.Resources.destination_add_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_destination_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_destination_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_destination_32;
        public override Image DesignObjectImage => Resources.Resources.design_destination_16;
        public override Image ObjectTypeImage => Resources.Resources.destination_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.destination_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.destination_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.destination_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.destination_user_16;
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.Destination;
        public override string ExportMenuType => "destinations";
        /// <summary>
        /// Only the default name changes; unlike data types, the columns tab caption is left to the
        /// base.
        /// </summary>
        public override string NewColumnDefaultName => "destination";
        /// <summary>
        /// Set to true, as for cubes, datasets and data change tracking.
        /// </summary>
        public override bool CanEditScriptInDesign => true;
        #endregion
    }
}
