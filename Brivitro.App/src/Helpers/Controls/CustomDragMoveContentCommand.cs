/*
 * Runs the base drag-move after rewriting its inner command list so the paste step becomes
 * CustomPasteSavedContentCommand, which handles code blocks and layout tables. The replacement is
 * handed the copy command that saved the dragged content.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace Brivitro.App.Helpers.Controls;

public class CustomDragMoveContentCommand : DragMoveContentCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomDragMoveContentCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        var commands = Commands;
        if (commands != null)
        {
            CopyAndSaveContentCommand copyCommand = null;
            // Scans in order: a PasteSavedContentCommand is replaced only after a
            // CopyAndSaveContentCommand has appeared earlier in the list, and then it is tied to
            // the latest one seen; pastes before any copy stay unchanged.
            for (int i = 0; i < commands.Count; i++)
            {
                if (commands[i] is CopyAndSaveContentCommand)
                {
                    copyCommand = commands[i] as CopyAndSaveContentCommand;
                }

                if (copyCommand != null && commands[i] is PasteSavedContentCommand)
                {
                    commands[i] = new CustomPasteSavedContentCommand(richEditControl, htmlUserControl, copyCommand);
                }
            }
        }

        base.ForceExecute(state);
    }
}
