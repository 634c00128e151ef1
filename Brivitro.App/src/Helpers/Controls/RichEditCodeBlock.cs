/*
 * Wraps a DevExpress table that has one row and two cells and serves as a code block: cell 0 holds
 * line numbers and cell 1 holds the code. CreateIfValid and CopyBlockFrom check the table's shape,
 * that the numbers cell holds only digits and whitespace, and that the code uses a single code
 * font before wrapping it. After that the instance can restyle the table, rebuild the numbers
 * column from laid-out line counts, or return the code range and text. Most members first call
 * RichEditCodeBlockHelper.IsValid and do nothing or return null when it fails.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Brivitro.App.Helpers.Controls
{
    public class RichEditCodeBlock
    {
        /// <summary>
        /// Never read from the table; callers and CopyBlockFrom set it.
        /// </summary>
        public string Language { get; set; }

        public RichEditCodeBlock(IRichEditDocumentServer richServer, DocumentLayout documentLayout, Table table, string fontName)
        {
            Table = table;
            FontName = fontName;
            RichEditServer = richServer;
            DocumentLayout = documentLayout;
            // Seeded with the current numbers text, so the first RecountLineNumbering call
            // rewrites the cell only if the numbering actually differs.
            LastCheckedNumberingString = RichEditServer.Document.GetText(GetNumbersCell(Table).ContentRange);
        }

        public DocumentLayout DocumentLayout { get; }
        public string FontName { get; }
        /// <summary>
        /// True while RecountLineNumbering runs; a nested call made during that time returns at
        /// once.
        /// </summary>
        public bool IsRecountingLineNumbering { get; private set; }
        public IRichEditDocumentServer RichEditServer { get; }
        public Table Table { get; }
        /// <summary>
        /// The numbers text last read or written; RecountLineNumbering compares against it to skip
        /// a redundant Replace.
        /// </summary>
        private string LastCheckedNumberingString { get; set; }

        /// <summary>
        /// Locates the block in richEditControl by building a range with the source table's start
        /// offset and length. It wraps the table there only if exactly one table lies in that
        /// range. Empty blocks are accepted and fonts are not repaired. The source block's Language
        /// is carried over.
        /// </summary>
        public static RichEditCodeBlock CopyBlockFrom(IRichEditDocumentServer richEditControl, DocumentLayout documentLayout, RichEditCodeBlock codeBlock)
        {
            var blockRange = codeBlock?.GetRange();

            if (blockRange == null)
                return null;

            // The offsets are reused as they are, so this finds the block only if the target
            // document holds it at the same positions.
            var copiedRange = richEditControl.Document.CreateRange(blockRange.Start.ToInt(), blockRange.Length);
            var copiedTables = richEditControl.Document.Tables.Get(copiedRange);

            if (copiedTables.Count == 1)
            {
                var block = CreateIfValid(richEditControl, documentLayout, copiedTables[0], true, false);
                if (block != null)
                    block.Language = codeBlock.Language;
                return block;
            }
            return null;
        }

        /// <summary>
        /// The checks run in order: non-null arguments, helper validity, one row with two cells, a
        /// numbers cell of digits and whitespace, then the font rules. If only the font rules fail
        /// and ignoreFormatting is true, the table is wrapped anyway with Courier New, which is
        /// written over the whole table.
        /// </summary>
        public static RichEditCodeBlock CreateIfValid(IRichEditDocumentServer richEditServer, DocumentLayout documentLayout, Table table, bool acceptEmptyBlocks, bool ignoreFormatting)
        {
            if (table == null || richEditServer == null)
                return null;
            if (!RichEditCodeBlockHelper.IsValid(table, richEditServer))
                return null;

            // table must have exacly one row and two cells
            if (table.Rows.Count != 1 || table.Rows.First.Cells.Count != 2)
                return null;

            // numbers cell must have only digits and whitespaces
            TableCell numbersCell = GetNumbersCell(table);
            var numbers = richEditServer.Document.GetText(numbersCell.ContentRange);
            // For example "1 \r\n2 \r\n" passes, while any letter or punctuation in the numbers
            // cell rejects the table.
            for (int i = 0; i < numbers.Length; i++)
            {
                char c = numbers[i];
                if (!char.IsWhiteSpace(c) && !char.IsDigit(c))
                    return null;
            }

            RichEditCodeBlock result;
            result = CreateIfValidFormatting(richEditServer, documentLayout, table, acceptEmptyBlocks);
            if (result != null)
                return result;
            if (!ignoreFormatting)
                return null;

            result = new RichEditCodeBlock(richEditServer, documentLayout, table, "Courier New");
            result.FixTextFormatting();
            return result;
        }

        /// <summary>
        /// Every non-blank paragraph in the code cell must use one font, compared
        /// case-insensitively, that IsCodeFont accepts, and that font becomes FontName. The numbers
        /// cell's font matters only when every paragraph is blank; the block is then rejected if
        /// that font is empty too.
        /// </summary>
        private static RichEditCodeBlock CreateIfValidFormatting(IRichEditDocumentServer richEditServer, DocumentLayout documentLayout, Table table, bool acceptEmptyBlocks)
        {
            var contentCell = GetContentCell(table);
            var numbersCell = GetNumbersCell(table);

            var numbersFormatting = richEditServer.Document.BeginUpdateCharacters(numbersCell.ContentRange);
            var expectedFontName = numbersFormatting.FontName;
            richEditServer.Document.EndUpdateCharacters(numbersFormatting);

            // check if content cell contains at least one paragraph
            var paragraphCollection = richEditServer.Document.Paragraphs.Get(contentCell.ContentRange);
            if (paragraphCollection.Count == 0)
                return null;

            int notEmptyParagraphCount = 0;
            string actualFontName = null;
            foreach (var paragraph in paragraphCollection)
            {
                var paragraphRange = paragraph.Range;
                // Drops the trailing paragraph mark, so a paragraph holding only its mark counts
                // as blank and the mark's formatting is left out of the font check.
                if (paragraphRange.Length > 1)
                    paragraphRange = richEditServer.Document.CreateRange(paragraphRange.Start, paragraphRange.Length - 1);
                if (!string.IsNullOrWhiteSpace(richEditServer.Document.GetText(paragraphRange)))
                {
                    ++notEmptyParagraphCount;
                    var characterFormatting = richEditServer.Document.BeginUpdateCharacters(paragraphRange);
                    var fontName = characterFormatting.FontName;
                    richEditServer.Document.EndUpdateCharacters(characterFormatting);
                    // The first non-blank paragraph sets the font; any later paragraph with a
                    // different font rejects the block.
                    if (!string.IsNullOrEmpty(actualFontName))
                    {
                        if (string.Equals(actualFontName, fontName, StringComparison.OrdinalIgnoreCase))
                            continue;
                        else return null;
                    }
                    if (!RichEditCodeBlockHelper.IsCodeFont(fontName))
                        return null;
                    actualFontName = fontName;
                }
            }
            if (string.IsNullOrEmpty(actualFontName) && string.IsNullOrEmpty(expectedFontName))
                return null;
            // With acceptEmptyBlocks false, at least one non-blank code line is required.
            if (!acceptEmptyBlocks && notEmptyParagraphCount == 0)
                return null;
            return new RichEditCodeBlock(richEditServer, documentLayout, table, actualFontName);
        }


        /// <summary>
        /// Column 1 holds the code; GetNumbersCell returns column 0.
        /// </summary>
        public static TableCell GetContentCell(Table table)
        {
            return table.Cell(0, 1);
        }

        public static TableCell GetNumbersCell(Table table)
        {
            return table.Cell(0, 0);
        }

        /// <summary>
        /// Tries placeholderNumber upward until its token is absent from the document and returns
        /// that token. It leaves placeholderNumber one past the returned value. For example,
        /// starting at 0 with _0 present and _1 absent, it returns _1 and sets placeholderNumber to
        /// 2.
        /// </summary>
        public string FindNextPlaceholderString(ref int placeholderNumber)
        {
            string searchForString;
            DocumentRange[] result;
            do
            {
                searchForString = "BRIVITRO_CODE_BLOCK_PLACEHOLDER_" + placeholderNumber.ToString();
                result = RichEditServer.Document.FindAll(searchForString, SearchOptions.None);
                placeholderNumber++;
            }
            while (result.Length != 0);// "if" not working because placeholder could exist already in the document if original html contains code placeholders

            return searchForString;
        }

        /// <summary>
        /// Applies FontName to the whole table range, the numbers cell included.
        /// </summary>
        public void FixTextFormatting()
        {
            if (RichEditCodeBlockHelper.IsValid(Table, RichEditServer))
            {
                var documentUpdater = Table.Range.BeginUpdateDocument();
                var wholeBodyFormatting = documentUpdater.BeginUpdateCharacters(Table.Range);

                wholeBodyFormatting.FontName = FontName;
                documentUpdater.EndUpdateCharacters(wholeBodyFormatting);
                Table.Range.EndUpdateDocument(documentUpdater);
            }
        }

        /// <summary>
        /// For example when we don't want to paste numbers to MS Word
        /// </summary>
        public string GetContentPlainText()
        {
            var range = GetContentRange();
            if (range == null)
                return null;
            return RichEditServer.Document.GetText(range);
        }

        /// <summary>
        /// Returns null when IsValid fails or when reading the table throws
        /// ArgumentOutOfRangeException; GetRange does the same for the whole table.
        /// </summary>
        public DocumentRange GetContentRange()
        {
            try
            {
                if (RichEditCodeBlockHelper.IsValid(Table, RichEditServer))
                    return GetContentCell(Table).ContentRange;
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return null;
            }
            return null;
        }

        public DocumentRange GetRange()
        {
            try
            {
                if (RichEditCodeBlockHelper.IsValid(Table, RichEditServer))
                    return Table.Range;
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Writes one number per code paragraph, followed by as many line breaks as that paragraph
        /// takes in the layout, so the numbers line up with wrapped lines. For example, paragraphs
        /// of 1, 3 and 1 laid-out lines give "1 \r\n2 \r\n\r\n\r\n3 \r\n".
        /// </summary>
        public void RecountLineNumbering()
        {
            if (IsRecountingLineNumbering)
                return;
            if(!RichEditCodeBlockHelper.IsValid(Table, RichEditServer))
                return;

            IsRecountingLineNumbering = true;
            try
            {
                var document = this.RichEditServer.Document;

                TableCell contentCell = GetContentCell(Table);
                TableCell numbersCell = GetNumbersCell(Table);

                // Widens the numbers cell to at least half an inch but never narrows it.
                if (numbersCell.PreferredWidth < Units.InchesToDocumentsF(0.5f))
                    numbersCell.PreferredWidth = Units.InchesToDocumentsF(0.5f);

                var paragraphs = document.Paragraphs.Get(contentCell.ContentRange);

                int i = 1;
                int linesCount = 0;
                StringBuilder stringBuilder = new StringBuilder();

                foreach (var paragraph in paragraphs)
                {
                    int numberLinesCount = 0;
                    try
                    {
                        numberLinesCount = RichEditCodeBlockHelper.CountLines(DocumentLayout, paragraph.Range);
                    }
                    catch
                    {
                        // If the layout cannot be measured, the paragraph counts as one line.
                        numberLinesCount = 1;
                    }
                    linesCount += numberLinesCount;
                    stringBuilder.Append((i++) + " ");
                    for (int j = 0; j < numberLinesCount; j++)
                        stringBuilder.Append("\r\n");
                }
                string search = stringBuilder.ToString();
                // Replaces the numbers cell only when the text changed, which avoids an edit to
                // the document on every call.
                if (LastCheckedNumberingString != search)
                {
                    document.Replace(numbersCell.ContentRange, stringBuilder.ToString());
                    LastCheckedNumberingString = search;
                }
            }
            finally
            {
                // Cleared in finally, so an exception does not block later recounts.
                IsRecountingLineNumbering = false;
            }
        }

        /// <summary>
        /// Fixes the numbers cell at 0.5 inch and the code cell at 10 inches, and sets the table
        /// width to their sum, 10.5 inches. Unlike the other members it does not call IsValid
        /// first.
        /// </summary>
        public void ResetSize()
        {
            Table.BeginUpdate();
            Table.TableLayout = TableLayoutType.Fixed;
            Table.PreferredWidthType = WidthType.Fixed;
            TableCell contentCell = GetContentCell(Table);
            TableCell numbersCell = GetNumbersCell(Table);

            numbersCell.PreferredWidthType = WidthType.Fixed;
            numbersCell.PreferredWidth = Units.InchesToDocumentsF(0.5f);
            contentCell.PreferredWidthType = WidthType.Fixed;
            contentCell.PreferredWidth = Units.InchesToDocumentsF(10.0f);
            Table.PreferredWidth = numbersCell.PreferredWidth + contentCell.PreferredWidth;
            Table.EndUpdate();
        }

        /// <summary>
        /// Applies the same cell widths as ResetSize without setting the table width, indents the
        /// table 0.4 inch, turns off all borders and sets the theme cell colours. It then resets
        /// paragraph and character formatting across the table and reapplies FontName, the first
        /// font size found in the code, no back or highlight colour, and white or black text.
        /// </summary>
        public void SetStyle(bool isDarkTheme)
        {
            if(!RichEditCodeBlockHelper.IsValid(Table, RichEditServer))
                return;

            TableCell contentCell = GetContentCell(Table);
            TableCell numbersCell = GetNumbersCell(Table);

            Table.BeginUpdate();
            Table.Indent = Units.InchesToDocumentsF(0.4f);
            Table.TableLayout = TableLayoutType.Fixed;
            Table.PreferredWidthType = WidthType.Fixed;
            Table.Borders.Left.LineStyle = TableBorderLineStyle.None;
            Table.Borders.Right.LineStyle = TableBorderLineStyle.None;
            Table.Borders.Top.LineStyle = TableBorderLineStyle.None;
            Table.Borders.Bottom.LineStyle = TableBorderLineStyle.None;
            Table.Borders.InsideHorizontalBorder.LineStyle = TableBorderLineStyle.None;
            Table.Borders.InsideVerticalBorder.LineStyle = TableBorderLineStyle.None;

            numbersCell.PreferredWidthType = WidthType.Fixed;
            numbersCell.PreferredWidth = Units.InchesToDocumentsF(0.5f);
            contentCell.PreferredWidthType = WidthType.Fixed;
            contentCell.PreferredWidth = Units.InchesToDocumentsF(10.0f);

            numbersCell.BackgroundColor = isDarkTheme
                ? Tools.UI.SkinsManager.DarkSkin.CodeBlockNumbersCellColor
                : Tools.UI.SkinsManager.DefaultSkin.CodeBlockNumbersCellColor;
            contentCell.BackgroundColor = isDarkTheme
                ? Tools.UI.SkinsManager.DarkSkin.CodeBlockContentCellColor
                : Tools.UI.SkinsManager.DefaultSkin.CodeBlockContentCellColor;

            Table.EndUpdate();

            SubDocument document = Table.Range.BeginUpdateDocument();

            var paragraph = document.BeginUpdateParagraphs(Table.Range);

            paragraph.Reset();

            document.EndUpdateParagraphs(paragraph);

            // The size is read before characters.Reset, so the code's existing size survives the
            // reset.
            var firstSize = FindFirstSize(document, GetContentRange());

            var characters = document.BeginUpdateCharacters(Table.Range);
            characters.Reset();
            characters.FontName = FontName;
            characters.FontSize = firstSize;
            characters.BackColor = null;
            characters.HighlightColor = null;
            characters.ForeColor = isDarkTheme ? System.Drawing.Color.White : System.Drawing.Color.Black;
            document.EndUpdateCharacters(characters);
            Table.Range.EndUpdateDocument(document);
        }

        /// <summary>
        /// Checks one character at a time and returns the first FontSize that has a value. It
        /// returns 10 when no character in the range has one, or when the range is empty.
        /// </summary>
        private static float FindFirstSize(SubDocument subDocument, DocumentRange range)
        {
            for (int i = 0; i < range.Length; i++)
            {
                var oneCharacterRange = subDocument.CreateRange(range.Start.ToInt() + i, 1);
                var characters = subDocument.BeginUpdateCharacters(oneCharacterRange);
                var fontSize = characters.FontSize;
                if (fontSize.HasValue)
                {
                    subDocument.EndUpdateCharacters(characters);
                    return fontSize.Value;
                }
                subDocument.EndUpdateCharacters(characters);
            }
            return 10.0f;
        }
    }
}
