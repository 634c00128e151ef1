/*
 * Describes the form object type on the table-like base. It supplies icons for adding, bulk adding
 * and designing the type, and for its plain, deleted, new, updated and user states. It also allows
 * script editing in design view and maps the type to its model node type and export menu key. Its
 * columns are called fields: both the tab caption and the default name for a new column use that
 * wording, where the entity and dimension types use attribute.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using System;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class FormObjectTypeSupport : TableLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Form;
    public override Image AddNewObjectLargeImage => Resources.Resources.form_add_32;
    public override Image AddNewObjectImage => Resources.Resources.form_add_16;
    public override Image BulkAddObjectsLargeImage => Resources.Resources.bulk_add_form_32;
    public override Image BulkAddObjectsImage => Resources.Resources.bulk_add_form_16;
    public override Image DesignObjectLargeImage => Resources.Resources.design_form_32;
    public override Image DesignObjectImage => Resources.Resources.design_form_16;
    public override Image ObjectTypeImage => Resources.Resources.form_16;
    public override Image ObjectTypeDeletedImage => Resources.Resources.form_deleted_16;
    public override Image ObjectTypeNewImage => Resources.Resources.form_new_16;
    public override Image ObjectTypeUpdatedImage => Resources.Resources.form_updated_16;
    public override Image ObjectTypeUserImage => Resources.Resources.form_user_16;
    public override String ColumnsTabCaption => "Fields";
    public override string NewColumnDefaultName => "field";
    public override Brivitro.Model.Enums.NodeTypeEnum.NodeType? NodeType => Brivitro.Model.Enums.NodeTypeEnum.NodeType.Form;
    public override string ExportMenuType => "forms";
    /// <summary>
    /// This member is declared last here, but the position of an override has no effect on its
    /// value.
    /// </summary>
    public override bool CanEditScriptInDesign => true;
}
