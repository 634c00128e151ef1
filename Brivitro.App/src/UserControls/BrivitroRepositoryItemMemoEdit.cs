/*
 * A DevExpress memo-editor repository item that reacts to Enter and the arrow keys. Init hooks a
 * KeyDown handler, which sends Enter without Shift to CloseEditor and each arrow key to its own
 * handler. When the whole text is selected, Left and Up put the caret at the start, and Right and
 * Down put it at the end. Up on the first line and Down on the last line, or either key on empty
 * text, call the virtual row hooks. CloseEditor and the row hooks are empty here, so derived
 * classes supply the behaviour, and none of the key handling works until Init has run.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.UI;


namespace Brivitro.App.UserControls
{
    public class BrivitroRepositoryItemMemoEdit : RepositoryItemMemoEdit
    {
        /// <summary>
        /// BeginUpdate and EndUpdate bracket the copy, and the finally makes EndUpdate run even
        /// when base.Assign throws, so the update count stays balanced.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Maps the caret's character index to a zero-based line through GetLineFromCharIndex,
        /// using the editor's inner TextBox when one exists and the MaskBox otherwise.
        /// ProcessDownKey compares the result with GetLastLine to decide whether the caret is on
        /// the bottom line.
        /// </summary>
        private static int GetCursorLine(object sender)
        {
            MemoEdit memoEdit = GetMemoEdit(sender);
            var textBoxMaskBox = FindTextBoxMaskBox(memoEdit);
            if (textBoxMaskBox == null)
                return memoEdit?.MaskBox?.GetLineFromCharIndex(memoEdit?.SelectionStart ?? -1) ?? -1;
            else
                return textBoxMaskBox.GetLineFromCharIndex(memoEdit?.SelectionStart ?? -1);
        }

        /// <summary>
        /// Gives the zero-based line of the end of the text, counted the same way as
        /// GetCursorLine. It is -1 when that chain is null.
        /// </summary>
        private static int GetLastLine(object sender)
        {
            MemoEdit memoEdit = GetMemoEdit(sender);
            var textBoxMaskBox = FindTextBoxMaskBox(memoEdit);
            // Text.Length is the index just past the last character, so its line is the line on
            // which the text ends.
            int end = memoEdit?.Text?.Length ?? -1;
            if (textBoxMaskBox == null)
                return memoEdit?.MaskBox?.GetLineFromCharIndex(end) ?? -1;
            else
                return textBoxMaskBox.GetLineFromCharIndex(end);
        }

        /// <summary>
        /// Returns the first TextBox among the editor's direct child controls, or null when there
        /// is none.
        /// </summary>
        private static TextBox FindTextBoxMaskBox(MemoEdit edit)
        {
            for (int i = 0; i < edit.Controls.Count; i++)
                if (edit.Controls[i] is TextBox textBox)
                    return textBox;
            return null;
        }

        /// <summary>
        /// The sender may be the repository item, which resolves to its OwnerEdit, or the editor
        /// itself. Any other sender, or an editor that is not a MemoEdit, gives null.
        /// </summary>
        protected static MemoEdit GetMemoEdit(object sender)
        {
            BaseEdit memoEdit = null;
            if (sender is RepositoryItem)
                memoEdit = ((RepositoryItem)sender).OwnerEdit;
            if (sender is BaseEdit)
                memoEdit = (BaseEdit)sender;
            return memoEdit as MemoEdit;
        }

        protected void Init()
        {
            // Scroll bars are turned off when the key handler is attached.
            this.KeyDown += new KeyEventHandler(RepositoryItemBaseAutoHeightMemoEdit_KeyDown);
            this.ScrollBars = ScrollBars.None;
        }

        void RepositoryItemBaseAutoHeightMemoEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Enter matches no branch, so the key is left to the editor.
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                CloseEditor(sender);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.Left)
            {
                ProcessLeftKey(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Right)
            {
                ProcessRightKey(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Up)
            {
                ProcessUpKey(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Down)
            {
                ProcessDownKey(sender, e);
                return;
            }
        }

        /// <summary>
        /// Hook for derived classes, called before Enter is marked handled.
        /// </summary>
        protected virtual void CloseEditor(object sender)
        {

        }

        /// <summary>
        /// Mid-text Down is left to the editor. Example: "a\r\nb" ends on line 1, so the caret on
        /// line 1 counts as the bottom; a word-wrapped line counts as the lines it shows.
        /// </summary>
        void ProcessDownKey(object sender, KeyEventArgs e)
        {
            try
            {
                MemoEdit edit = GetMemoEdit(sender);
                // Example: with text "abc" and SelectionLength 3, the caret moves to index 3 with
                // nothing selected, and the key is swallowed.
                if (!string.IsNullOrEmpty(edit?.Text)
                    && edit?.SelectionLength == edit?.Text?.Length)
                {//whole text selected
                    edit.SelectionStart = edit.Text.Length;
                    edit.SelectionLength = 0;
                    e.Handled = true;
                }
                else if (string.IsNullOrEmpty(edit?.Text)
                    || GetCursorLine(sender) == GetLastLine(sender))
                {//return if bottom
                    // The hook is reached only with empty text or with the caret on the same line
                    // as the end of the text. In every other case the key is not handled here.
                    ProcessToNewRowOnKeyDown(sender);
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                // Errors are reported with the owner's form and are not rethrown, so the key event
                // finishes normally.
                GeneralExceptionHandling.Handle(exception, "Error while pressing down key:", this.OwnerEdit?.FindForm());
            }
        }

        public virtual void ProcessToNewRowOnKeyDown(object sender)
        {
        }

        void ProcessUpKey(object sender, KeyEventArgs e)
        {
            try
            {
                MemoEdit edit = GetMemoEdit(sender);
                if (!string.IsNullOrEmpty(edit?.Text)
                    && edit?.SelectionLength == edit?.Text?.Length)
                {//whole text selected
                    // This mirrors Down, but the caret collapses to index 0 instead of the end.
                    edit.SelectionStart = 0;
                    edit.SelectionLength = 0;
                    e.Handled = true;
                }
                else if (string.IsNullOrEmpty(edit?.Text) || GetCursorLine(sender) == 0)
                {//return if top
                    ProcessToNewRowOnKeyUp(sender);
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while pressing up key:", this.OwnerEdit?.FindForm());
            }
        }

        public virtual void ProcessToNewRowOnKeyUp(object sender)
        {
        }

        /// <summary>
        /// Only the whole-text-selected case is handled here; any other Right press is left to the
        /// editor.
        /// </summary>
        void ProcessRightKey(object sender, KeyEventArgs e)
        {
            try
            {
                MemoEdit edit = GetMemoEdit(sender);
                if (!string.IsNullOrEmpty(edit?.Text)
                    && edit?.SelectionLength == edit?.Text?.Length)
                {//whole text selected
                    edit.SelectionStart = edit.Text.Length;
                    edit.SelectionLength = 0;
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while pressing right key:", this.OwnerEdit?.FindForm());
            }
        }

        /// <summary>
        /// Only the whole-text-selected case is handled here, with the caret collapsed to the
        /// start; any other Left press is left to the editor.
        /// </summary>
        void ProcessLeftKey(object sender, KeyEventArgs e)
        {
            try
            {
                MemoEdit edit = GetMemoEdit(sender);
                if (!string.IsNullOrEmpty(edit?.Text)
                    && edit?.SelectionLength == edit?.Text?.Length)
                {//whole text selected
                    edit.SelectionStart = 0;
                    edit.SelectionLength = 0;
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while pressing left key:", this.OwnerEdit?.FindForm());
            }
        }
    }
}
