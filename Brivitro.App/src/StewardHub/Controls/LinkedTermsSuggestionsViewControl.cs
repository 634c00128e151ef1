/*
 * Gives the base suggestions view a grid for glossary terms, with glossary, term and type columns
 * and a bottom counter label. It exposes them through the overridden members, with Term as the
 * data type; the layout matches the column suggestions grid.
 */
using System.Windows.Forms;
using Brivitro.Model.Data.StewardHub.Models;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Brivitro.App.StewardHub.Controls
{
    /// <summary>
    /// Grid of terms suggested for linking, with a check column ("IsSelected") and a counter of
    /// the checked rows.
    /// </summary>
    public class LinkedTermsSuggestionsViewControl : LinkedObjectsSuggestionsView
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;
        private readonly LabelControl selectionCounterLabelControl;

        public override GridView GridView => gridView;
        protected override LabelControl SelectionCounter => selectionCounterLabelControl;
        protected override SharedObjectTypeEnum.ObjectType DataType => SharedObjectTypeEnum.ObjectType.Term;

        public LinkedTermsSuggestionsViewControl()
        {
            gridControl = new GridControl { Dock = DockStyle.Fill };
            gridView = new GridView(gridControl);
            // Unlike the other columns, which are tied to TermForLinkingSuggestion through nameof,
            // IsSelected is bound by its literal name.
            gridView.Columns.AddVisible("IsSelected", " ");
            gridView.Columns.AddVisible(nameof(TermForLinkingSuggestion.ObjectDocumentationTitle), "Glossary");
            gridView.Columns.AddVisible(nameof(TermForLinkingSuggestion.Title), "Term");
            gridView.Columns.AddVisible(nameof(TermForLinkingSuggestion.TypeTitle), "Type");

            selectionCounterLabelControl = new LabelControl { Dock = DockStyle.Bottom };

            Controls.Add(gridControl);
            Controls.Add(selectionCounterLabelControl);
        }

        /// <summary>
        /// Commits the cell being edited, so its check state counts.
        /// </summary>
        public void CloseEditor()
        {
            // Needed before counting or saving the checked rows, or a check being edited has not
            // yet been committed.
            gridView.CloseEditor();
        }
    }
}
