/*
 * Cuts by copying through RichEditTableHelper.CopyForTable and deleting the selection only when
 * that copy reports success; both Execute and ExecuteCore follow this path instead of the base
 * cut.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace Brivitro.App.Helpers.Controls;

public class CustomCutSelectionCommand : CutSelectionCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomCutSelectionCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    protected override void ExecuteCore()
    {
        // When the helper returns false the selection is left in place and nothing else happens.
        if (RichEditTableHelper.CopyForTable(richEditControl, htmlUserControl))
        {
            richEditControl.Document.Delete(richEditControl.Document.Selection);
        }
    }

    public override void Execute()
    {
        // Overriding Execute too means callers of either entry point reach the same
        // copy-then-delete step.
        if (RichEditTableHelper.CopyForTable(richEditControl, htmlUserControl))
        {
            richEditControl.Document.Delete(richEditControl.Document.Selection);
        }
    }
}
