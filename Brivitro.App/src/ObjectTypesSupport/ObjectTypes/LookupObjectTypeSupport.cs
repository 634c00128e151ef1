/*
 * Describes the lookup object type through base flags. It can be added with a default-styled
 * button, designed manually with its own icons, saved, exported, searched and opened in the web
 * view. It can also be renamed, deleted and dragged in the tree. It turns on HTML and suggested
 * descriptions, history and a summary control, and sets its export type label and menu key.
 */
using Brivitro.Shared.Enums;
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class LookupObjectTypeSupport : BaseObjectTypeSupport
{
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Lookup;
    public override bool IsOpenInWebSupported => true;
    public override bool IsSaveButtonVisible => true;
    public override bool IsDesignButtonVisible => true;
    public override bool CanAddNewObject => true;
    public override Image AddNewObjectLargeImage => Resources.Resources.lookup_add_32;
    public override Image AddNewObjectImage => Resources.Resources.lookup_add_16;
    public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.Default;
    public override bool CanBeDesignedManually => true;
    public override Image DesignObjectLargeImage => Resources.Resources.lookup_design_32;
    public override Image DesignObjectImage => Resources.Resources.lookup_design_16;
    public override bool HasHtmlDescription => true;
    public override bool HasSuggestedDescriptions => true;
    public override bool HasHistory => true;
    /// <summary>
    /// This is the general export flag, which is separate from the SupportsPDFExport flag that the
    /// function and procedure types set.
    /// </summary>
    public override bool SupportsExport => true;
    public override string ExportTypeLabel => "l";
    public override string ExportMenuType => "lookups";
    public override bool HasSummaryControl => true;
    public override bool CanBeRenamedOnTree => true;
    public override bool CanBeDeletedFromTree => true;
    public override bool IsTypeAllowedForDragging => true;
    public override bool SupportsSearch => true;
}
