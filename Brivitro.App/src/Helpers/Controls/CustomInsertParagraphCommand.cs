/*
 * Inserts a paragraph break and, when the caret is inside a code block, repeats the current line's
 * indentation on the new line and renumbers the block's lines.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Brivitro.App.Helpers.Controls;

public class CustomInsertParagraphCommand : InsertParagraphCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomInsertParagraphCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        RichEditCodeBlock codeBlock = htmlUserControl.GetCurrentBlock();
        var document = richEditControl.Document;
        string indendation = null;
        if (codeBlock != null)
        {
            // Read before the base break is inserted, while the caret is still on the original
            // line.
            indendation = RichEditCodeBlockHelper.GetParagraphIndentation(document, document.CaretPosition);
        }

        document.BeginUpdate();
        base.ForceExecute(state);
        if (codeBlock != null)
        {
            if (!string.IsNullOrEmpty(indendation))
            {
                // The caret moves to the end of the inserted indentation so typing continues after
                // it.
                document.CaretPosition = document.InsertText(document.CaretPosition, indendation).End;
            }

            // The break added a line to the block, so its numbering is rebuilt here, still inside
            // the same update.
            codeBlock.RecountLineNumbering();
        }

        document.EndUpdate();
    }
}
