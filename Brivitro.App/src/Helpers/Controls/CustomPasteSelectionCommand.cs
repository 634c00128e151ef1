/*
 * Pastes from the system clipboard in two special cases and falls back to the base paste
 * otherwise. Inside a code block it inserts the clipboard's plain text and renumbers lines; over a
 * layout table it inserts RTF stored under the RTF_FOR_TABLE format.
 */
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Brivitro.App.Helpers.Controls;

public class CustomPasteSelectionCommand : PasteSelectionCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomPasteSelectionCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        // CustomExecute returns true when it handled the paste, so the base paste runs only when
        // it returns false.
        if (!CustomExecute())
        {
            base.ForceExecute(state);
        }
    }

    private bool CustomExecute()
    {
        RichEditCodeBlock codeBlock = htmlUserControl.GetCurrentBlock();
        var document = richEditControl.Document;
        if (codeBlock != null)
        {
            document.BeginUpdate();
            var dataStr = Clipboard.GetText();
            // Normalizes bare line feeds: "a\nb\r\nc" becomes "a\r\nb\r\nc", since the lookbehind
            // skips a \n already preceded by \r.
            dataStr = Regex.Replace(dataStr, @"(?<!\r)\n", "\r\n");
            if (document.Selection.Length > 0)
            {
                document.Delete(document.Selection);
            }

            document.InsertText(document.CaretPosition, dataStr);
            codeBlock.RecountLineNumbering();
            document.EndUpdate();
            return true;
        }

        if (htmlUserControl.IsIntersectingLayoutTable())
        {
            // If the clipboard holds no string under this format, nothing is changed and false
            // sends the paste to the base command.
            var dataStr = Clipboard.GetData("RTF_FOR_TABLE") as string;
            if (dataStr != null)
            {
                document.BeginUpdate();
                if (document.Selection.Length > 0)
                {
                    document.Delete(document.Selection);
                }

                document.InsertRtfText(document.CaretPosition, dataStr);
                document.EndUpdate();
                return true;
            }
        }

        return false;
    }
}
