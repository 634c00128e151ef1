/*
 * Describes the entity object type on the table-like base. It supplies icons for adding, bulk
 * adding and designing the type, and for its plain, deleted, new, updated and user states. It
 * enables script editing in design view, maps the type to its model node type and export menu key,
 * and uses attribute wording for the columns tab and new column names. It matches the dimension
 * type member for member apart from the enum values, resource names and export key.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class EntityObjectTypeSupport : TableLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Entity;
    public override Image AddNewObjectLargeImage => Resources.Resources.entity_add_32;
    public override Image AddNewObjectImage => Resources.Resources.entity_add_16;
    public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_entity_32;
    public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_entity_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_entity_32;
    public override Image DesignObjectImage => Resources.Resources.design_entity_16;
    public override Image ObjectTypeImage => Resources.Resources.entity_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.entity_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.entity_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.entity_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.entity_user_16;
    public override bool CanEditScriptInDesign => true;
    public override Brivitro.Model.Enums.NodeTypeEnum.NodeType? NodeType => Brivitro.Model.Enums.NodeTypeEnum.NodeType.Entity;
    public override string ExportMenuType => "entities";
    public override String ColumnsTabCaption => "Attributes";
    public override string NewColumnDefaultName => "attribute";
}
