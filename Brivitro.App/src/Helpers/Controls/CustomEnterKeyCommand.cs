/*
 * Runs the base Enter-key handling after replacing each InsertParagraphCommand in its command list
 * with CustomInsertParagraphCommand, so new lines inside code blocks keep indentation and
 * numbering.
 */
using Brivitro.App.UserControls;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace Brivitro.App.Helpers.Controls;

public class CustomEnterKeyCommand : EnterKeyCommand
{
    private readonly RichEditControl richEditControl;
    private readonly HtmlUserControl htmlUserControl;

    public CustomEnterKeyCommand(RichEditControl richEditControl, HtmlUserControl htmlUserControl) : base(
        richEditControl)
    {
        this.richEditControl = richEditControl;
        this.htmlUserControl = htmlUserControl;
    }

    public override void ForceExecute(ICommandUIState state)
    {
        var commands = Commands;
        // Done before base.ForceExecute so the base runs the swapped entries; an already swapped
        // entry matches again, being an InsertParagraphCommand itself.
        for (int i = 0; i < commands.Count; i++)
        {
            if (commands[i] is InsertParagraphCommand)
            {
                commands[i] = new CustomInsertParagraphCommand(richEditControl, htmlUserControl);
            }
        }

        base.ForceExecute(state);
    }
}
