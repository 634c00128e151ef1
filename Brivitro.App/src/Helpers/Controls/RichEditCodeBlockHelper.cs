/*
 * Static helpers for a DevExpress rich-edit editor with code blocks: code-font constants, the
 * command ids to block inside a code block, and small utilities around the document. Callers take
 * a selection/caret pair from GetCurrentState before changing the selection, for example through
 * SelectBlock, and later hand it to Restore. SetEnabledInCodeBlock checks toolbar items against
 * the blocked command ids. The only shared state is the static readonly font list and command-id
 * array.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.UI;
using Brivitro.App.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brivitro.App.Helpers.Controls
{
    public class RichEditCodeBlockHelper
    {
        public const string COURIER_NEW = "Courier New";
        public const string CONSOLAS = "Consolas";
        public const string DEFAULT_CODE_FONT = "Courier New";
        public const float DEFAULT_FONT_SIZE = 10f;
        /// <summary>
        /// IsCodeFont matches names against this list with List.Contains, so the match is exact and
        /// case-sensitive.
        /// </summary>
        private static readonly List<string> codeFonts = new List<string> { "Courier New", CONSOLAS };
        public static IReadOnlyList<string> CodeFonts => codeFonts;

        public const string RTF_NO_BLOCK_CLIPBOARD_FORMAT = "RTF_NO_BLOCK";

        public const float INTENDATION_IN_INCHES = 0.4f;
        public const float LINE_NUMBERS_WIDTH_IN_INCHES = 0.5f;
        public const float CONTENT_WIDTH_IN_INCHES = 10f;

        /// <summary>
        /// Font, script, formatting, list, indent, alignment, spacing and table commands that
        /// SetEnabledInCodeBlock switches off for a toolbar item.
        /// </summary>
        private static readonly RichEditCommandId[] commandIdsDisabledInCodeBlock =
        {
                RichEditCommandId.ChangeFontName,
                RichEditCommandId.ToggleFontSuperscript,
                RichEditCommandId.ToggleFontSubscript,
                RichEditCommandId.ClearFormatting,
                RichEditCommandId.ShowFontForm,
                RichEditCommandId.ToggleBulletedListItem,
                RichEditCommandId.ToggleNumberingListItem,
                RichEditCommandId.ToggleMultilevelListItem,
                RichEditCommandId.ShowNumberingListForm,
                RichEditCommandId.DecreaseIndent,
                RichEditCommandId.IncreaseIndent,
                RichEditCommandId.ToggleParagraphAlignmentCenter,
                RichEditCommandId.ToggleParagraphAlignmentJustify,
                RichEditCommandId.ToggleParagraphAlignmentLeft,
                RichEditCommandId.ToggleParagraphAlignmentRight,
                RichEditCommandId.ChangeParagraphLineSpacing,
                RichEditCommandId.ShowParagraphForm,
                RichEditCommandId.InsertTable,
                RichEditCommandId.InsertTableColumnToTheLeft,
                RichEditCommandId.InsertTableColumnToTheRight,
                RichEditCommandId.InsertTableRowAbove,
                RichEditCommandId.InsertTableRowBelow,
                RichEditCommandId.ShowInsertTableCellsForm,
                RichEditCommandId.ShowTablePropertiesFormMenuItem,
                RichEditCommandId.DeleteTableColumns,
                RichEditCommandId.DeleteTableColumnsMenuItem,
                RichEditCommandId.DeleteTableRows,
                RichEditCommandId.DeleteTableRowsMenuItem,
                RichEditCommandId.SplitTable,
                RichEditCommandId.ShowSplitTableCellsFormMenuItem,
                RichEditCommandId.ShowSplitTableCellsForm,
                RichEditCommandId.ToggleTableCellsBottomCenterAlignment,
                RichEditCommandId.ToggleTableCellsBottomLeftAlignment,
                RichEditCommandId.ToggleTableCellsBottomRightAlignment,
                RichEditCommandId.ToggleTableCellsTopCenterAlignment,
                RichEditCommandId.ToggleTableCellsTopLeftAlignment,
                RichEditCommandId.ToggleTableCellsTopRightAlignment,
                RichEditCommandId.ToggleTableCellsMiddleCenterAlignment,
                RichEditCommandId.ToggleTableCellsMiddleLeftAlignment,
                RichEditCommandId.ToggleTableCellsMiddleRightAlignment,
                RichEditCommandId.ToggleTableAutoFitContents,
                RichEditCommandId.ToggleTableAutoFitMenuPlaceholder,
                RichEditCommandId.ToggleTableAutoFitPlaceholder,
                RichEditCommandId.ToggleTableAutoFitWindow,
                RichEditCommandId.ToggleTableFixedColumnWidth,
            };
        /// <summary>
        /// The property hands out the array itself, so Add or Remove through this ICollection
        /// throws NotSupportedException because arrays are fixed-size.
        /// </summary>
        public static ICollection<RichEditCommandId> CommandIdsDisabledInCodeBlock => commandIdsDisabledInCodeBlock;


        /// <summary>
        /// Counts layout rows, the visual lines after wrapping, not paragraphs; one paragraph that
        /// wraps onto three rows adds 3.
        /// </summary>
        public static int CountLines(DocumentLayout documentLayout, DocumentRange range)
        {
            LayoutIterator layoutIterator = new LayoutIterator(documentLayout, range);
            int linesCount = 0;
            while (layoutIterator.MoveNext(LayoutLevel.Row))
            {
                linesCount++;
            }
            return linesCount;
        }

        public static bool IsCodeFont(string fontName)
        {
            return CodeFonts.Contains(fontName);
        }

        /// <summary>
        /// The pair is meant for Restore, which chooses between its two parts.
        /// </summary>
        public static (DocumentRange selection, DocumentPosition caretPostion) GetCurrentState(IRichEditControl control) => (control.Document.Selection, control.Document.CaretPosition);

        public static void SelectBlock(IRichEditControl control, HtmlUserControl htmlUserControl)
        {
            // Outside a code block the current selection is left as it is.
            if (htmlUserControl.IsInCodeBlock())
            {
                control.Document.Selection = htmlUserControl.GetCurrentBlockRange();
            }
        }

        public static void Restore((DocumentRange selection, DocumentPosition caretPostion) state, Document document)
        {
            // A null or zero-length selection carries no range, so the saved caret position is put
            // back instead; a selection of length 5 is restored as a selection.
            if (state.selection != null && state.selection.Length > 0)
            {
                document.Selection = state.selection;
            }
            else
            {
                document.CaretPosition = state.caretPostion;
            }
        }

        public static bool IsValid(Table table, IRichEditDocumentServer richEditServer)
        {
            // A NativeTable is checked by its owning document and its own validity flag, without
            // scanning the document's tables.
            if (table is NativeTable nativeTable)
            {
                return nativeTable.Document == richEditServer.Document && nativeTable.IsValid;
            }
            else
            {
                // Any other Table implementation counts as valid only if the document's table
                // collection contains it.
                return richEditServer.Document.Tables.Contains(table);
            }
        }

        /// <summary>
        /// Returns the leading whitespace of the paragraph that holds the position, e.g. "\t  x =
        /// 1;" yields "\t  ". An empty paragraph yields "", and a paragraph that is all whitespace
        /// yields its whole text.
        /// </summary>
        public static string GetParagraphIndentation(Document document, DocumentPosition position)
        {
            Paragraph paragraph = document.Paragraphs.Get(position);
            string paragraphText = document.GetText(paragraph.Range);
            string indentation;
            int indentationLength = 0;
            // The length test comes first so the index never runs past the end of the text;
            // Char.IsWhiteSpace accepts tabs as well as spaces.
            while (paragraphText.Length > indentationLength && Char.IsWhiteSpace(paragraphText[indentationLength]))
            {
                indentationLength++;
            }
            indentation = paragraphText.Substring(0, indentationLength);
            return indentation;
        }

        /// <summary>
        /// Only ever sets Enabled to false. Items whose command is not in the blocked list keep
        /// their state, so turning items back on is left to other code.
        /// </summary>
        public static void SetEnabledInCodeBlock(BarItem barItem)
        {
            // The typed command button exposes its id directly, so no reflection is needed on this
            // path.
            if (barItem is ControlCommandBarButtonItem<RichEditControl, RichEditCommandId> controlCommandBarButtonItem)
            {
                var commandId = controlCommandBarButtonItem.GetCommandId();

                if (CommandIdsDisabledInCodeBlock.Contains(commandId))
                {
                    barItem.Enabled = false;
                }
            }
            else
            {
                // Other items are looked up by the full name of the rich-edit command-item
                // interface; items without it are left unchanged.
                if (barItem.GetType().GetInterface("DevExpress.XtraRichEdit.UI.IRichEditCommandBarItem") == null)
                {
                    return;
                }
                // Reads a non-public instance property named CommandId of type RichEditCommandId
                // and takes the last match if several are returned. If none exists, the item is
                // left unchanged.
                PropertyInfo propertyInfo = barItem.GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(p => p.Name == "CommandId" && p.PropertyType == typeof(RichEditCommandId))
                    .LastOrDefault();
                if (propertyInfo == null)
                {
                    return;
                }
                RichEditCommandId commandId = (RichEditCommandId)propertyInfo.GetValue(barItem);

                if (CommandIdsDisabledInCodeBlock.Contains(commandId))
                {
                    barItem.Enabled = false;
                }
            }
        }
    }
}
