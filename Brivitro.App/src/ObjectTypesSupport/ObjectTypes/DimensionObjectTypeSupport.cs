/*
 * Describes the dimension object type by overriding members of the table-like base. It supplies
 * icons for adding, bulk adding and designing the type, and for its plain, deleted, new, updated
 * and user states. It also enables script editing in design view, uses attribute wording for the
 * columns tab and new column names, and maps the type to its model node type and export menu key.
 * Every member is an expression-bodied getter, so each read evaluates the resource property again
 * rather than using a stored field.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class DimensionObjectTypeSupport : TableLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Dimension;
    public override Image AddNewObjectLargeImage => Resources.Resources.dimension_add_32;
    public override Image AddNewObjectImage => Resources.Resources.dimension_add_16;
    public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_dimension_32;
    public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_dimension_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_dimension_32;
    public override Image DesignObjectImage => Resources.Resources.design_dimension_16;
    public override Image ObjectTypeImage => Resources.Resources.dimension_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.dimension_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.dimension_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.dimension_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.dimension_user_16;
    public override bool CanEditScriptInDesign => true;
    public override String ColumnsTabCaption => "Attributes";
    public override string NewColumnDefaultName => "attribute";
    /// <summary>
    /// The base declares this as nullable, but this type always returns a value.
    /// </summary>
    public override Brivitro.Model.Enums.NodeTypeEnum.NodeType? NodeType => Brivitro.Model.Enums.NodeTypeEnum.NodeType.Dimension;
    public override string ExportMenuType => "dimensions";
}
