/*
 * Describes the user-defined data type to the application by overriding members of the table-like
 * base: its type key, tree node kind, export menu key, icons for adding, bulk adding, designing
 * and each change state, and field wording for its columns. Every member is a stateless
 * expression-bodied property, so callers can read them in any order without setup.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using Brivitro.Model.Enums;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes
{
    /// <summary>
    /// A user-defined data type, treated as table-like and shown as a UDT node. Its columns are
    /// shown as fields.
    /// </summary>
    public class DataTypeObjectTypeSupport : TableLikeObjectTypeSupport
    {
        #region Overriden methods, properties
        /// <summary>
        /// Ties this class to the DataType value of the shared enum, which sets it apart from the
        /// other table-like types.
        /// </summary>
        public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.DataType;
        public override Image AddNewObjectLargeImage => Resources.Resources.user_type_add_32;
        public override Image AddNewObjectImage => Resources.Resources.user_type_add_16;
        public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_user_type_32;
        public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_user_type_16;
        public override Image DesignObjectLargeImage => Resources.Resources.design_user_type_32;
        public override Image DesignObjectImage => Resources.Resources.design_user_type_16;
        public override Image ObjectTypeImage => Resources.Resources.user_type_16;
        public override Image ObjectTypeDeletedImage => Resources.Resources.user_type_deleted_16;
        public override Image ObjectTypeNewImage => Resources.Resources.user_type_new_16;
        public override Image ObjectTypeUpdatedImage => Resources.Resources.user_type_updated_16;
        public override Image ObjectTypeUserImage => Resources.Resources.user_type_user_16;
        /// <summary>
        /// The base declares NodeType as nullable, but this type returns UDT, so it is never null
        /// here.
        /// </summary>
        public override NodeTypeEnum.NodeType? NodeType => NodeTypeEnum.NodeType.UDT;
        public override string ExportMenuType => "data_types";
        /// <summary>
        /// The caption and default name describe fields, not columns.
        /// </summary>
        public override string ColumnsTabCaption => "Fields";
        public override string NewColumnDefaultName => "field";
        #endregion
    }
}
