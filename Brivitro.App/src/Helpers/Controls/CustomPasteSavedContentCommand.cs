/*
 * Pastes content saved by a paired CopyAndSaveContentCommand, choosing by where the caret is.
 * Inside a code block the saved RTF goes in as text only and the block's formatting and line
 * numbers are rebuilt; over a layout table it goes in with formatting but without list numbering;
 * elsewhere the base paste runs.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands.Internal;

namespace Brivitro.App.Helpers.Controls;

public class CustomPasteSavedContentCommand : PasteSavedContentCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;
    /// <summary>
    /// Source of the RtfText pasted by both custom paths.
    /// </summary>
    private readonly CopyAndSaveContentCommand copyCommand;

    public CustomPasteSavedContentCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl,
        CopyAndSaveContentCommand copyCommand) : base(richEditControl, copyCommand)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
        this.copyCommand = copyCommand;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        RichEditCodeBlock codeBlock = htmlUserControl.GetCurrentBlock();
        if (codeBlock != null)
        {
            var document = richEditControl.Document;
            document.BeginUpdate();
            if (document.Selection.Length > 0)
            {
                document.Delete(document.Selection);
            }

            // KeepTextOnly drops the copied formatting, and FixTextFormatting then runs on the
            // block before its lines are renumbered.
            document.InsertRtfText(document.CaretPosition,
                copyCommand.RtfText, InsertOptions.KeepTextOnly);
            codeBlock.FixTextFormatting();
            codeBlock.RecountLineNumbering();
            document.EndUpdate();
            return;
        }

        if (htmlUserControl.IsIntersectingLayoutTable())
        {
            var document = richEditControl.Document;
            document.BeginUpdate();
            if (document.Selection.Length > 0)
            {
                document.Delete(document.Selection);
            }

            DocumentRange documentRange = document.InsertRtfText(document.CaretPosition,
                copyCommand.RtfText);
            // Only the inserted range loses list numbering; paragraphs around it are untouched.
            document.Paragraphs.RemoveNumberingFromParagraphs(documentRange);
            document.EndUpdate();
            return;
        }

        base.ForceExecute(state);
    }
}
