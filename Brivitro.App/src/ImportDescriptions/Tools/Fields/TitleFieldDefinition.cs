/*
 * Defines the import grid column for the title, using a fixed-height single-line editor with a
 * length limit applied by LengthValidation.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics.CodeAnalysis;
using Brivitro.Helpers.Validation;
using Brivitro.App.UserControls;

namespace Brivitro.App.ImportDescriptions.Tools.Fields
{
    public class TitleFieldDefinition : FieldDefinition
    {
        public override string FieldName => "Title";

        public override string DisplayName => "Title";

        public override RepositoryItemTextEdit GetEdit()
        {
            RepositoryItemTextEdit item = new RepositoryItemCustomTextEdit() { AutoHeight = false };
            // The limit is set on each new editor instance, so every column built through GetEdit
            // carries it.
            LengthValidation.SetTitleOrNameLengthLimit(item);
            return item;
        }

        public override GridColumn GetGridColumn(ref int visibleIndex)
        {
            // Binds to "Title.OverwriteValue" and advances the caller's visible index by one.
            // Unlike the description column, this column sets no width bounds.
            GridColumn column = new GridColumn()
            {
                Caption = DisplayName,
                FieldName = string.Concat(FieldName, ".", nameof(OverwriteNamedDataModel<string>.OverwriteValue)),
                Visible = true,
                VisibleIndex = ++visibleIndex,
                ColumnEdit = GetEdit()
            };
            column.OptionsColumn.AllowShowHide = false;
            return column;
        }
    }
}
