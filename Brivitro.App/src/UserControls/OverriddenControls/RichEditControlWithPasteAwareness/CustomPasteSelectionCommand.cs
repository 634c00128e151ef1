/*
 * Replaces the rich edit paste behavior. CustomPasteSelectionCommand keeps the base command's flow
 * but swaps in CustomPasteSelectionCoreCommand as the step that does the insert, given a clipboard
 * paste source. The core command does not read that source: it writes the clipboard's text into
 * the document directly, then notifies the control so its listeners learn that a paste happened.
 */
using DevExpress.Office.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.OverriddenControls.RichEditControlWithPasteAwareness
{
    public class CustomPasteSelectionCommand : PasteSelectionCommand
    {
        /// <summary>
        /// The control must also implement IRichEditControl, or the cast throws.
        /// </summary>
        public CustomPasteSelectionCommand(IRichEditControlWithPasteAwareness control) : base((IRichEditControl)control)
        {
        }

        protected override RichEditCommand CreateInsertObjectCommand()
        {
            return new CustomPasteSelectionCoreCommand(Control as IRichEditControlWithPasteAwareness, new ClipboardPasteSource());
        }
    }

    public class CustomPasteSelectionCoreCommand : DevExpress.XtraRichEdit.Commands.Internal.PasteSelectionCoreCommand
    {
        public CustomPasteSelectionCoreCommand(IRichEditControlWithPasteAwareness control, PasteSource pasteSource) : base((IRichEditControl)control, pasteSource)
        {
        }

        /// <summary>
        /// Inserts only the clipboard's text in place of the selection, or at the caret, dropping any
        /// formatting, then raises the paste event.
        /// </summary>
        public override void ForceExecute(ICommandUIState state)
        {
            DocumentRange selection = Control.Document.Selection;
            // A zero-length selection is only the caret, so the text is inserted at the caret
            // instead of replacing a range.
            if (selection.Length > 0)
                Control.Document.Replace(selection, Clipboard.GetText());
            else
                Control.Document.InsertText(Control.Document.CaretPosition, Clipboard.GetText());
            (Control as IRichEditControlWithPasteAwareness)?.TriggerTextPastedEvent();
        }
    }
}
