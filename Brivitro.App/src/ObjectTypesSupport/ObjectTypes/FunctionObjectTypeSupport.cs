/*
 * Describes the function object type on the procedure-like base. It adds a hint text for
 * processes, plus diagram fill colors for light and dark mode and a border color. It also enables
 * adding with a default-styled button, manual design with its own icons, PDF export and script
 * parsing, and sets its export label and menu key.
 */
using Brivitro.App.ObjectTypesSupport.ObjectTypes.GroupObjectTypesBase;
using DevExpress.XtraBars;
using System.Drawing;

namespace Brivitro.App.ObjectTypesSupport.ObjectTypes;

public class FunctionObjectTypeSupport : ProcedureLikeObjectTypeSupport
{
    public override Shared.Enums.SharedObjectTypeEnum.ObjectType ObjectType => Shared.Enums.SharedObjectTypeEnum.ObjectType.Function;
    public override string ProcessInfoText => "Right click\nto add or edit process";
    /// <summary>
    /// Each read parses the hex string again through ColorTranslator.FromHtml. The dark-mode value
    /// is a separate literal and is not derived from this one.
    /// </summary>
    public override Color DiagramObjectColor => ColorTranslator.FromHtml("#fdf2e8");
    public override Color DiagramObjectColorDarkMode => ColorTranslator.FromHtml("#9B540D");
    public override Color DiagramObjectBorderColor => ColorTranslator.FromHtml("#ed7d17");
    public override bool CanAddNewObject => true;
    public override Image AddNewObjectLargeImage => Resources.Resources.function_add_32;
    public override Image AddNewObjectImage => Resources.Resources.function_add_16;
    public override BarButtonStyle? AddNewObjectButtonStyle => BarButtonStyle.Default;
    public override bool CanBeDesignedManually => true;
    public override Image DesignObjectLargeImage => Resources.Resources.design_function_32;
    public override Image DesignObjectImage => Resources.Resources.design_function_16;
    public override bool SupportsPDFExport => true;
    public override string ExportTypeLabel => "f";
    public override string ExportMenuType => "functions";
    public override bool CanParseScript => true;
}
