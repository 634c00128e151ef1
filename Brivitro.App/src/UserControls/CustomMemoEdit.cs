/*
 * A MemoEdit whose settings object is a RepositoryItemAutoHeightMemoEdit. It recalculates its
 * height after every text change. When Up or Down leaves the caret where it was, it passes the key
 * press to the settings object's row hooks.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Brivitro.App.Classes;

namespace Brivitro.App.UserControls
{
    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Designer name")]
    [ToolboxItem(true)]
    public class CustomMemoEdit : MemoEdit
    {
        /// <summary>
        /// The registration runs once, before the first instance is created.
        /// </summary>
        static CustomMemoEdit()
        {
            RepositoryItemAutoHeightMemoEdit.RegisterAutoHeightMemoEdit();
        }

        public CustomMemoEdit()
            : base()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemAutoHeightMemoEdit Properties
        {
            // The as-cast gives null if the base settings object has another type.
            get { return base.Properties as RepositoryItemAutoHeightMemoEdit; }
        }

        public override string EditorTypeName
        {
            get { return "AutoHeightMemoEdit"; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The caret position is recorded before base handling. If it is unchanged afterwards,
            // the caret was at an edge the key could not cross, and the press goes to the row
            // hooks.
            var selectionStart = this.SelectionStart;
            base.OnKeyDown(e);
            //check if cursor didn't change position
            if (selectionStart == this.SelectionStart)
            {
                if (e.KeyCode == Keys.Down)
                {
                    this.Properties.ProcessToNewRowOnKeyDown(this);
                    return;
                }
                if (e.KeyCode == Keys.Up)
                {
                    this.Properties.ProcessToNewRowOnKeyUp(this);
                    return;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The base call runs first, so the height is computed from the new text.
            CommonFunctionsPanels.SetProperMemoEditHeight(this, e);
        }
    }
}
