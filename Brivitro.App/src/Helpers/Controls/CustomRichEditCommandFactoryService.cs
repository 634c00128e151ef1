/*
 * Routes command creation for a DevExpress rich edit control. Font size changes, paragraph and
 * Enter insertion, paste, drag-move, copy and cut get custom command objects built from the rich
 * edit control and the owning HtmlUserControl. A line break gets a custom command only inside a
 * code block. Every other id goes to the wrapped factory passed to the constructor.
 */
using Brivitro.App.UserControls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace Brivitro.App.Helpers.Controls
{
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly HtmlUserControl htmlUserControl;
        private readonly RichEditControl richEditControl;
        /// <summary>
        /// The wrapped factory; it builds every command whose id none of the checks in
        /// CreateCommand matches.
        /// </summary>
        private readonly IRichEditCommandFactoryService myService;

        public CustomRichEditCommandFactoryService(HtmlUserControl control, RichEditControl richEditControl, IRichEditCommandFactoryService service)
        {
            this.htmlUserControl = control;
            this.richEditControl = richEditControl;
            this.myService = service;
        }

        /// <summary>
        /// The checks run in order and the first match wins; no id is tested twice, so the order
        /// only matters for the InsertLineBreak case, which also depends on editor state.
        /// </summary>
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.ChangeDoubleFontSize)
            {
                return new CustomChangeDoubleFontSizeCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.DecreaseFontSize)
            {
                return new CustomDecreaseFontSizeCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.IncreaseFontSize)
            {
                return new CustomIncreaseFontSizeCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.InsertParagraph)
            {
                return new CustomInsertParagraphCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.EnterKey)
            {
                return new CustomEnterKeyCommand(richEditControl, htmlUserControl);
            }
            // A line break becomes a paragraph insertion only while
            // htmlUserControl.IsInCodeBlock() is true, so each code line is its own paragraph;
            // outside a code block the id falls through to the default factory.
            if(id == RichEditCommandId.InsertLineBreak && htmlUserControl.IsInCodeBlock())
            {
                return new CustomInsertParagraphCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.PasteSelection)
            {
                return new CustomPasteSelectionCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.DragMoveContent)
            {
                return new CustomDragMoveContentCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.CopySelection)
            {
                return new CustomCopySelectionCommand(richEditControl, htmlUserControl);
            }
            if (id == RichEditCommandId.CutSelection)
            {
                return new CustomCutSelectionCommand(richEditControl, htmlUserControl);
            }
            // Any id not handled above keeps the default command behaviour.
            return myService.CreateCommand(id);
        }
    }
}
