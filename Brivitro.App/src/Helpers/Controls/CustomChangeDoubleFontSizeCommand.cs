/*
 * Makes the base double-font-size change act on the range picked by
 * RichEditCodeBlockHelper.SelectBlock, then hands the state captured beforehand back to Restore.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Brivitro.App.Helpers.Controls;

public class CustomChangeDoubleFontSizeCommand : ChangeDoubleFontSizeCommand
{
    private readonly HtmlUserControl htmlUserControl;

    public CustomChangeDoubleFontSizeCommand(IRichEditControl control, HtmlUserControl htmlUserControl) : base(control)
    {
        this.htmlUserControl = htmlUserControl;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        // Taken before SelectBlock so Restore can put back what the user had before the command
        // ran.
        var state1 = RichEditCodeBlockHelper.GetCurrentState(Control);
        RichEditCodeBlockHelper.SelectBlock(Control, htmlUserControl);
        base.ForceExecute(state);
        RichEditCodeBlockHelper.Restore(state1, Control.Document);
    }
}
