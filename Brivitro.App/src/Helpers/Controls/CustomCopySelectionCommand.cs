/*
 * Replaces the base copy with RichEditTableHelper.CopyForTable, passing both the editor and its
 * host control.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace Brivitro.App.Helpers.Controls;

public class CustomCopySelectionCommand : CopySelectionCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomCopySelectionCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    protected override void ExecuteCore()
    {
        // The helper's bool result is ignored and the base ExecuteCore never runs, so every copy
        // through this command goes through the helper.
        RichEditTableHelper.CopyForTable(richEditControl, htmlUserControl);
    }
}
