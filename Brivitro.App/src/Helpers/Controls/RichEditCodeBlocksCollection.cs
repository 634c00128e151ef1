/*
 * Tracks the tables in a rich edit document that serve as code blocks and converts text to and
 * from them. AddCodeBlock wraps a range in a one-row, two-column table, moving its plain text into
 * the content cell and re-inserting its images after the table. Delete does the reverse and resets
 * the restored text's formatting. The block list is the shared state: FindBlocks and
 * RecheckCodeBlocks rebuild it from the document's tables, and every lookup scans it in order and
 * returns the first block that matches. ReplaceWithPlaceholder and Restore pair up to swap a block
 * for a marker string and back again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Layout;
using DevExpress.XtraRichEdit.API.Native;

namespace Brivitro.App.Helpers.Controls {
	public class RichEditCodeBlocksCollection : IEnumerable<RichEditCodeBlock> {
		/// <summary>
		/// Every lookup and bulk operation scans this list, so it has to stay in step with the
		/// document through AddCodeBlock, Delete, FindBlocks or RecheckCodeBlocks.
		/// </summary>
		readonly List<RichEditCodeBlock> codeBlocks;
		readonly DocumentLayout documentLayout;
		readonly IRichEditDocumentServer richEditServer;
		/// <summary>
		/// Each Tab press inserts these four spaces, and the same count caps how much leading
		/// whitespace Shift+Tab removes.
		/// </summary>
		static readonly string tabReplacement = new string(' ', TAB_REPLACEMENT_LENGTH);
		const int TAB_REPLACEMENT_LENGTH = 4;

		/// <summary>
		/// When set, FixFormatting also resets each block's size before recounting its lines.
		/// </summary>
		public bool ResetBlocksSize { get; set; }

		public RichEditCodeBlocksCollection(IRichEditDocumentServer richEditServer, DocumentLayout documentLayout) {
			this.richEditServer = richEditServer;
			codeBlocks = new List<RichEditCodeBlock>();
			this.documentLayout = documentLayout;
		}

		public RichEditCodeBlock AddCodeBlock(DocumentRange documentRange, bool isDarkTheme, bool recountLines) {
			// The global merge setting is switched off while the table is created and put back at
			// the end, so the new table stays separate from an adjacent one.
			var paragraphMergeSetting = RichEditControlCompatibility.MergeSuccessiveTables;
			RichEditControlCompatibility.MergeSuccessiveTables = false;

			Document document = richEditServer.Document;
			document.BeginUpdate();

			// The table is created at the start of the range, while the original content still
			// sits after it until it is deleted below.
			Table table = document.Tables.Create(documentRange.Start, 1,2);
			TableCell contentCell = RichEditCodeBlock.GetContentCell(table);

			// Only plain text moves into the cell, so the range's formatting is dropped; images
			// are captured with their sizes so they can be added back after the table.
			var stringInsertedContent = document.GetText(documentRange);
			List<Tuple<Image, SizeF>> images = document.Images.Get(documentRange).Select(x => new Tuple<Image, SizeF>(x.Image.NativeImage, x.Size)).ToList();
			// make sure line breaks are \r\n
			stringInsertedContent = System.Text.RegularExpressions.Regex.Replace(stringInsertedContent, @"(?<!\r)\n", "\r\n");
			// For example "a\nb\r\nc" becomes "a\r\nb\r\nc"; existing CRLF pairs are left as they
			// are.
			document.InsertText(contentCell.ContentRange.Start, stringInsertedContent);
			// The original range is removed only after its text and images have been copied.
			document.Delete(documentRange);

			RichEditCodeBlock codeBlock = new RichEditCodeBlock(richEditServer, documentLayout, table, "Courier New");
			codeBlock.SetStyle(isDarkTheme);
			if (recountLines) {
				codeBlock.RecountLineNumbering();
			}

			// Each image is inserted where the previous one ended, starting at the block's end, so
			// the images keep their original order.
			DocumentPosition lastPosition = codeBlock.GetRange().End;
			foreach (var imageTuple in images) {
				var image = document.Images.Insert(lastPosition, imageTuple.Item1);
				image.Size = imageTuple.Item2;
				lastPosition = image.Range.End;
			}

			document.EndUpdate();
			codeBlocks.Add(codeBlock);

			RichEditControlCompatibility.MergeSuccessiveTables = paragraphMergeSetting;
			return codeBlock;
		}

		/// <summary>
		/// Acts as a toggle for the current selection or caret position.
		/// </summary>
		public void AddOrRemoveBlockOnSelection(bool isDarkTheme) {
			DocumentPosition caretPosition = richEditServer.Document.CaretPosition;
			DocumentRange selection = richEditServer.Document.Selection;
			List<RichEditCodeBlock> blocks = GetCodeBlocks(selection, caretPosition);
			// If the selection or caret touches any blocks, all of them are turned back into text.
			// Otherwise a non-empty selection becomes a new block, and a bare caret outside every
			// block does nothing.
			if (blocks.Count > 0) {
				richEditServer.Document.BeginUpdate();
				foreach (RichEditCodeBlock block in blocks) {
					Delete(block);
				}
				richEditServer.Document.EndUpdate();
			} else if (selection.Length != 0) {
				RichEditCodeBlock added = AddCodeBlock(selection, isDarkTheme, true);

				// The caret is placed at the start of the new block's content, with an empty
				// selection.
				DocumentPosition caretPositionAfterAdd = added.GetContentRange().Start;
				richEditServer.Document.Selection = richEditServer.Document.CreateRange(caretPositionAfterAdd, 0);
				richEditServer.Document.CaretPosition = caretPositionAfterAdd;
			}
		}

		public RichEditCodeBlock TryChangeToCodeBlock(Table table, bool ignoreFormatting) {
			// CreateIfValid returns null for a table that isn't a code block, and such a table is
			// not tracked.
			RichEditCodeBlock codeBlock = RichEditCodeBlock.CreateIfValid(richEditServer, documentLayout, table, true, ignoreFormatting);
			if (codeBlock != null) {
				codeBlocks.Add(codeBlock);
			}
			return codeBlock;
		}

		public void Clear() {
			codeBlocks.Clear();
		}

		public DocumentRange Delete(RichEditCodeBlock codeBlock) {
			DocumentRange contentRange = codeBlock.GetContentRange();
			Document document = richEditServer.Document;
			// The content is copied to just after the table before the table is removed, and the
			// range of that copy is what the method returns.
			DocumentRange fixedFormattingRange = document.InsertDocumentContent(codeBlock.Table.Range.End, contentRange);
			document.Tables.Remove(codeBlock.Table);
			codeBlocks.Remove(codeBlock);

			// Character and then paragraph properties on the restored text are reset, so no
			// code-block styling stays on it.
			CharacterProperties characterProperties = document.BeginUpdateCharacters(fixedFormattingRange);
			characterProperties.Reset();
			document.EndUpdateCharacters(characterProperties);
			ParagraphProperties paragraphProperties = document.BeginUpdateParagraphs(fixedFormattingRange);
			paragraphProperties.Reset();
			document.EndUpdateParagraphs(paragraphProperties);
			return fixedFormattingRange;
		}

		public void FindBlocks() {
			// Rebuilds from scratch, so any existing block objects are replaced by new ones.
			codeBlocks.Clear();
			foreach (Table table in richEditServer.Document.Tables) {
				RichEditCodeBlock codeBlock = RichEditCodeBlock.CreateIfValid(richEditServer, documentLayout, table, true, false);
				if (codeBlock != null) {
					codeBlocks.Add(codeBlock);
				}
			}
		}

		public void RecountLineNumbering() {
			richEditServer.Document.BeginUpdate();
			foreach (RichEditCodeBlock codeBlock in codeBlocks) {
				codeBlock.RecountLineNumbering();
			}
			richEditServer.Document.EndUpdate();
		}

		public void FixFormatting() {
			// With no blocks there is nothing to fix, so the update batch is skipped.
			if (codeBlocks == null || !codeBlocks.Any()) {
				return;
			}
			richEditServer.Document.BeginUpdate();
			foreach (RichEditCodeBlock codeBlock in codeBlocks) {
				codeBlock.FixTextFormatting();
				if (ResetBlocksSize) {
					codeBlock.ResetSize();
				}
				codeBlock.RecountLineNumbering();
			}
			richEditServer.Document.EndUpdate();
		}

		public void Restore(CodeBlockPlaceholder placeholder, bool isDarkTheme, bool recountLines) {
			// Only the first occurrence of the placeholder is used; if none is found, nothing
			// happens.
			DocumentRange placeholderRange = richEditServer.Document.FindAll(placeholder.PlaceholderString, SearchOptions.None).FirstOrDefault();
			if (placeholderRange != null) {
				RichEditCodeBlock newCodeBlock = AddCodeBlock(placeholderRange, isDarkTheme, recountLines);
				// The new block is first built over the placeholder text, and that text is then
				// replaced by the saved code.
				richEditServer.Document.Replace(newCodeBlock.GetContentRange(), placeholder.PlainText);
				newCodeBlock.Language = placeholder.Language;
			}
		}

		public void CopyBlocksFrom(RichEditCodeBlocksCollection outsideBlocks) {
			// Existing blocks are dropped first; blocks that CopyBlockFrom returns null for are
			// skipped.
			codeBlocks.Clear();
			foreach (RichEditCodeBlock block in outsideBlocks) {
				RichEditCodeBlock newBlock = RichEditCodeBlock.CopyBlockFrom(richEditServer, documentLayout, block);
				if (newBlock != null) {
					codeBlocks.Add(newBlock);
				}
			}
		}

		public List<RichEditCodeBlock> GetSelectedCodeBlocks() {
			return GetCodeBlocks(richEditServer.Document.Selection, richEditServer.Document.CaretPosition);
		}

		public List<RichEditCodeBlock> GetCodeBlocks(DocumentRange range, DocumentPosition position) {
			List<RichEditCodeBlock> selectedCodeBlocks = new List<RichEditCodeBlock>();
			// With no selection, only the block that contains the caret is returned, if there is
			// one.
			if (range == null || range.Length == 0) {
				// if theres no selection, return code block caret is in, if it's in any
				if (TryGetCodeBlock(position, out RichEditCodeBlock codeBlock)) {
					selectedCodeBlocks.Add(codeBlock);
				}
				return selectedCodeBlocks;
			}
			foreach (RichEditCodeBlock codeBlock in codeBlocks) {
				DocumentRange codeBlockRange = codeBlock.GetRange();
				if (codeBlockRange == null) {
					continue;
				}
				// A block counts if it overlaps the range. For range 10–20, a block at 20–30 is
				// included because its start meets the range end, while a block at 5–10 is not,
				// because it ends exactly where the range starts.
				if ((range.Start <= codeBlockRange.Start && codeBlockRange.Start <= range.End)
					|| (range.Start < codeBlockRange.End && codeBlockRange.End <= range.End)
					|| (codeBlockRange.Start <= range.Start && range.Start < codeBlockRange.End)) {
					selectedCodeBlocks.Add(codeBlock);
				}
			}
			return selectedCodeBlocks;
		}

		public void HandleTabKey(KeyEventArgs e) {
			Document document = richEditServer.Document;
			// Plain Tab inserts four spaces at the start of each selected paragraph, or at the
			// caret when nothing is selected.
			if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.None) {
				document.BeginUpdate();
				if (document.Selection.Length > 0) {
					foreach (Paragraph paragraph in document.Paragraphs.Get(document.Selection)) {
						document.InsertText(paragraph.Range.Start, tabReplacement);
					}
				} else {
					document.InsertText(document.CaretPosition, tabReplacement);
				}
				document.EndUpdate();
				// Marking the key handled and suppressing it keeps the control from also inserting
				// its own tab character.
				e.Handled = true;
				e.SuppressKeyPress = true;
			} else if (e.KeyCode == Keys.Tab && e.Modifiers == Keys.Shift) {
				document.BeginUpdate();
				if (document.Selection.Length > 0) {
					foreach (Paragraph paragraph in document.Paragraphs.Get(document.Selection)) {
						RemoveTabFromStart(paragraph);
					}
				} else {
					Paragraph paragraph = document.Paragraphs.Get(document.CaretPosition);
					RemoveTabFromStart(paragraph);
				}
				document.EndUpdate();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		public bool IsInCodeBlock() {
			DocumentRange selection = richEditServer.Document.Selection;
			// A non-empty selection must lie entirely inside one block; otherwise the caret
			// position is checked.
			return selection.Length > 0 ? IsInCodeBlock(selection) : IsInCodeBlock(richEditServer.Document.CaretPosition);
		}

		public bool IsInCodeBlock(DocumentRange range) {
			return TryGetCodeBlock(range, out RichEditCodeBlock codeBlock);
		}

		public bool IsInCodeBlock(DocumentPosition position) {
			return TryGetCodeBlock(position, out RichEditCodeBlock codeBlock);
		}

		public bool IsInCodeBlock(int position) {
			return TryGetCodeBlock(position, out RichEditCodeBlock codeBlock);
		}

		public void RecheckCodeBlocks() {
			// Blocks whose tables no longer pass validation are dropped first; then only untracked
			// tables are checked, so existing block objects are kept.
			codeBlocks.RemoveAll(x => !RichEditCodeBlockHelper.IsValid(x.Table, richEditServer));
			foreach(var table in richEditServer.Document.Tables) {
				if(codeBlocks.Where(x => x.Table == table).Any()) {
					continue;
				}
				RichEditCodeBlock codeBlock = RichEditCodeBlock.CreateIfValid(richEditServer, documentLayout, table, true, false);
				if (codeBlock != null) {
					codeBlocks.Add(codeBlock);
				}
			}
		}

		public CodeBlockPlaceholder ReplaceWithPlaceholder(RichEditCodeBlock codeBlock, string placeholderName) {
			CodeBlockPlaceholder placeholder = new CodeBlockPlaceholder();
			placeholder.PlaceholderString = placeholderName;
			// Text and language are captured before the block's whole range is overwritten by the
			// placeholder name.
			placeholder.PlainText = codeBlock.GetContentPlainText();
			placeholder.Language = codeBlock.Language;
			richEditServer.Document.Replace(codeBlock.GetRange(), placeholderName);
			codeBlocks.Remove(codeBlock);
			return placeholder;
		}

		public bool TryGetCodeBlock(out RichEditCodeBlock codeBlock) {
			return TryGetCodeBlock(richEditServer.Document.Selection, richEditServer.Document.CaretPosition, out codeBlock);
		}

		public bool TryGetCodeBlock(DocumentPosition position, out RichEditCodeBlock codeBlock) {
			codeBlock = null;
			if (position == null) {
				return false;
			}
			foreach (RichEditCodeBlock tempCodeBlock in codeBlocks) {
				DocumentRange block = tempCodeBlock.GetRange();
				if (block != null && block.Contains(position)) {
					codeBlock = tempCodeBlock;
					return true;
				}
			}
			return false;
		}

		public bool TryGetCodeBlock(int position, out RichEditCodeBlock codeBlock) {
			foreach (RichEditCodeBlock tempCodeBlock in codeBlocks) {
				DocumentRange block = tempCodeBlock.GetRange();
				// Both ends are inclusive here: for a block at 10–20, positions 10 and 20 both
				// match.
				if (block != null && block.Start.ToInt() <= position && block.End.ToInt() >= position) {
					codeBlock = tempCodeBlock;
					return true;
				}
			}
			codeBlock = null;
			return false;
		}

		public bool TryGetCodeBlock(DocumentRange range, out RichEditCodeBlock codeBlock) {
			codeBlock = null;
			if (range == null) {
				return false;
			}
			foreach (RichEditCodeBlock tempCodeBlock in codeBlocks) {
				DocumentRange block = tempCodeBlock.GetRange();
				// The range must fall wholly within a single block; a range that spans two blocks
				// finds neither.
				if (block != null && block.Start <= range.Start && block.End >= range.End) {
					codeBlock = tempCodeBlock;
					return true;
				}
			}
			return false;
		}

		public bool TryGetCodeBlock(DocumentRange range, DocumentPosition position, out RichEditCodeBlock codeBlock) {
			if (range != null && range.Length != 0) {
				return TryGetCodeBlock(range, out codeBlock);
			}
			return TryGetCodeBlock(position, out codeBlock);
		}

		public bool TryGetCodeBlock(PageLayoutPosition pageLayoutPosition, out RichEditCodeBlock codeBlock) {
			codeBlock = null;
			if (pageLayoutPosition == null) {
				return false;
			}
			LayoutPage page = documentLayout.GetPage(pageLayoutPosition.PageIndex);
			// Hit-tests the point on its page to find the layout element under it.
			RichEditHitTestResult hitTestResult = new HitTestManager(documentLayout).HitTest(page, pageLayoutPosition.Position);
			if (hitTestResult == null) {
				return false;
			}

			if (hitTestResult.LayoutElement is RangedLayoutElementBase rangedLayoutElementBase) {
				if (TryGetCodeBlock(rangedLayoutElementBase.Range.Start, out codeBlock)) {
					return true;
				}
				// The start of the element is tried first, then the position just past its length.
				if (TryGetCodeBlock(rangedLayoutElementBase.Range.Start + rangedLayoutElementBase.Range.Length, out codeBlock)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// A leading tab character is removed as a single character. Otherwise up to 4 leading
		/// whitespace characters before the line's end are removed. For example, "  x" loses 2
		/// characters and "      x" loses 4.
		/// </summary>
		void RemoveTabFromStart(Paragraph paragraph) {
			string paragraphText = richEditServer.Document.GetText(paragraph.Range);
			if (paragraphText.StartsWith("\t")) {
				DocumentRange tabRange = richEditServer.Document.CreateRange(paragraph.Range.Start, 1);
				richEditServer.Document.Delete(tabRange);
			} else {
				int i = 0;
				for (; i < TAB_REPLACEMENT_LENGTH && i < paragraphText.Length; i++) {
					// Stopping at '\r' or '\n' keeps the paragraph mark, so a blank or
					// whitespace-only line is not joined to the next one.
					if (!char.IsWhiteSpace(paragraphText[i]) || paragraphText[i] == '\r' || paragraphText[i] == '\n') {
						break;
					}
				}
				if (i > 0) {
					DocumentRange tabRange = richEditServer.Document.CreateRange(paragraph.Range.Start, i);
					richEditServer.Document.Delete(tabRange);
				}
			}
		}

		public IEnumerator<RichEditCodeBlock> GetEnumerator() {
			// Enumerates the live list, so the blocks should not be added or removed while it is
			// being walked.
			return codeBlocks.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return codeBlocks.GetEnumerator();
		}
	}
}
