/*
 * Keeps list commands away from tables and builds a special RTF version of a selection for pasting
 * into tables. In that version, any selected code blocks become plain text placed between the RTF
 * of the surrounding text. CopyForTable puts three formats on the clipboard: standard RTF, Unicode
 * text, and this table RTF under a custom format name. RemoveListsFromTables and the
 * disabled-command list together keep list formatting out of table cells.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.Rtf;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Brivitro.App.Helpers.Controls
{
    public static class RichEditTableHelper
    {
        /// <summary>
        /// CopyForTable stores the GetRtfForTable output under this clipboard format name, so code
        /// that reads it back must use the same string.
        /// </summary>
        public const string RTF_FOR_TABLE_CLIPBOARD_FORMAT = "RTF_FOR_TABLE";
        private static readonly RichEditCommandId[] commandIdsDisabledInTable = {
            RichEditCommandId.ToggleBulletedListItem,
            RichEditCommandId.ToggleNumberingListItem,
            RichEditCommandId.ToggleMultilevelListItem,
            RichEditCommandId.ShowNumberingListForm
        };

        public static ICollection<RichEditCommandId> CommandIdsDisabledInTable
        {
            get { return commandIdsDisabledInTable; }
        }

        /// <summary>
        /// This method only ever disables items; it never re-enables them. Typed command buttons
        /// report their ID directly. Other items that implement the rich-edit command bar
        /// interface, found by its name, are read through reflection. All remaining items are
        /// ignored.
        /// </summary>
        public static void SetEnabledInTable(BarItem barItem)
        {
            if (barItem is ControlCommandBarButtonItem<RichEditControl, RichEditCommandId> item)
            {
                var commandId = item.GetCommandId();
                if (CommandIdsDisabledInTable.Contains(commandId))
                {
                    item.Enabled = false;
                }
            }
            else if (barItem.GetType().GetInterface("DevExpress.XtraRichEdit.UI.IRichEditCommandBarItem") == null)
            {
                return;
            }
            else
            {
                // If several non-public CommandId properties of this type are returned, the last
                // one is used. If there are none, the item is left as it is.
                PropertyInfo commandIdProperty = barItem
                .GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic).Where(p => p.Name == "CommandId" && p.PropertyType == typeof(RichEditCommandId))
                .LastOrDefault();
                if (commandIdProperty == null)
                {
                    return;
                }
                RichEditCommandId commandId = (RichEditCommandId)commandIdProperty.GetValue(barItem);
                if (CommandIdsDisabledInTable.Contains(commandId))
                {
                    barItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Code blocks are walked in document order, and the text between them is exported as RTF.
        /// For example, with a selection of 0..100 and blocks at 20..40 and 60..80, the output is
        /// RTF(0..20), block 1 text, RTF(40..60), block 2 text, RTF(80..100), with a newline
        /// between each part.
        /// </summary>
        public static string GetRtfForTable(RichEditControl richEditControl, HtmlUserControl htmlUserControl)
        {
            // If the control is null or nothing is selected, this list is empty and the whole
            // selection is exported as a single RTF piece.
            var selectedCodeBlocks = htmlUserControl?.CodeBlocks?.GetSelectedCodeBlocks()
                ?.OrderBy(x => x.GetRange()?.Start)?.ToList() ?? new List<RichEditCodeBlock>();

            DocumentRange selection = richEditControl.Document.Selection;
            DocumentPosition selectionEnd = selection.End;
            DocumentPosition selectionStart = selection.Start;
            bool needAppendNewLine = false;
            using(RichEditDocumentServer server = new RichEditDocumentServer())
            {
                foreach (RichEditCodeBlock codeBlock in selectedCodeBlocks)
                {
                    DocumentRange codeBlockRange = codeBlock?.GetRange();
                    if (codeBlockRange != null)
                    {
                        // A count of zero or less means the block starts at or before the current
                        // position, so no text between blocks is exported.
                        int count = (codeBlockRange.Start).ToInt() - (selectionStart).ToInt();
                        if (count > 0)
                        {
                            if (needAppendNewLine)
                            {
                                server.Document.AppendText(Environment.NewLine);
                            }
                            DocumentRange documentRange = richEditControl.Document.CreateRange(selectionStart, count);
                            // List numbering is written as plain text, so bullets and numbers
                            // survive as characters instead of as list structure.
                            var exporterOptions = new RtfDocumentExporterOptions() { ListExportFormat = RtfNumberingListExportFormat.PlainTextFormat };
                            server.Document.AppendRtfText(richEditControl.Document.GetRtfText(documentRange, exporterOptions));
                            needAppendNewLine = true;
                        }
                        
                        if (needAppendNewLine)
                        {
                            server.Document.AppendText(Environment.NewLine);
                        }
                        server.Document.AppendText(codeBlock.GetContentPlainText());
                        needAppendNewLine = true;
                        // The next piece between blocks starts where this block ends.
                        selectionStart = codeBlockRange.End;
                    }
                }
                
                // This exports any text that follows the last code block.
                if (selectionStart < selectionEnd)
                {
                    if (needAppendNewLine)
                    {
                        server.Document.AppendText(Environment.NewLine);
                    }

                    DocumentRange documentRange = richEditControl.Document.CreateRange(selectionStart, (selectionEnd).ToInt() - (selectionStart).ToInt());
                    var exporterOptions = new RtfDocumentExporterOptions() { ListExportFormat = RtfNumberingListExportFormat.PlainTextFormat };
                    server.Document.AppendRtfText(richEditControl.Document.GetRtfText(documentRange, exporterOptions));
                }
                return server.RtfText;
            }
        }

        public static bool IsInLayoutTable(DocumentLayout documentLayout, DocumentPosition documentPosition)
        {
            return documentLayout.GetElement<LayoutTable>(documentPosition) != null;
        }

        public static bool IsIntersectingLayoutTable(Document document, DocumentLayout documentLayout, DocumentRange range)
        {
            var tables = document.Tables.Get(range);
            if (tables != null && tables.Any())
            {
                return true;
            }

            return IsInLayoutTable(documentLayout, range.Start) || IsInLayoutTable(documentLayout, range.End);
        }

        /// <summary>
        /// The list is copied before it is changed. Setting ListIndex to -1 takes the paragraph out
        /// of its list.
        /// </summary>
        public static void RemoveListsFromTables(Document document, DocumentLayout documentLayout)
        {
            foreach (var paragraph in document.Paragraphs.Where(x => x.IsInList).ToList())
            {
                // A paragraph is treated as inside a table if the document reports tables in its
                // range, or if either of its endpoints falls in a table in the rendered layout.
                if (IsIntersectingLayoutTable(document, documentLayout, paragraph.Range))
                {
                    paragraph.ListIndex = -1;
                }
            }
        }

        public static bool CopyForTable(RichEditControl richEditControl, HtmlUserControl htmlUserControl)
        {
            DataObject dataObject = new DataObject();
            string rtfText = richEditControl.Document.GetRtfText(richEditControl.Document.Selection);
            dataObject.SetData(DevExpress.Office.Utils.OfficeDataFormats.Rtf, rtfText);

            string plainText = richEditControl.Document.GetText(richEditControl.Document.Selection);
            dataObject.SetData(DevExpress.Office.Utils.OfficeDataFormats.UnicodeText, plainText);

            string rtfForTable = GetRtfForTable(richEditControl, htmlUserControl);
            dataObject.SetData(RTF_FOR_TABLE_CLIPBOARD_FORMAT, rtfForTable);

            try
            {
                // The clipboard is cleared first. With copy set to true, the data stays on the
                // clipboard after the app exits, and the call retries 5 times with 200 ms between
                // tries.
                Clipboard.Clear();
                Clipboard.SetDataObject(dataObject, true, 5, 200);
            }
            catch (ExternalException)
            {
                // An ExternalException means the clipboard is locked. The user is told, and the
                // follow-up clear is best-effort, with its own failure swallowed.
                GeneralMessageBoxesHandling.Show(
                    "The clipboard is currently inaccessible, likely due to its use by another application. Please ensure that no other programs are interacting with the clipboard and try again. If the issue persists, restarting the system may help to resolve the problem.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                try { Clipboard.Clear(); } catch (ExternalException) { }
                return false;
            }
            catch (Exception ex)
            {
                // Any other error goes to the general handler, using the HTML control's form as
                // the owner when one is available.
                GeneralExceptionHandling.Handle(ex, "Error while setting clipboard:", htmlUserControl?.FindForm());
                Clipboard.Clear();
                return false;
            }

            return true;
        }
    }
}
