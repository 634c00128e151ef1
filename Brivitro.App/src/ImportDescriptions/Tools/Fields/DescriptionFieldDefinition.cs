/*
 * Defines the import grid column for the description, always using an auto-height memo editor and
 * binding to the description's overwrite value.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics.CodeAnalysis;
using Brivitro.App.UserControls;

namespace Brivitro.App.ImportDescriptions.Tools.Fields
{
    public class DescriptionFieldDefinition : FieldDefinition
    {
        public override string FieldName => "Description";

        public override string DisplayName => "Description";

        public override RepositoryItemTextEdit GetEdit()
        {
            return new RepositoryItemAutoHeightMemoEdit() { AutoHeight = true };
        }

        public override GridColumn GetGridColumn(ref int visibleIndex)
        {
            // Binds to "Description.OverwriteValue" and keeps the width between 100 and 1000. The
            // pre-increment moves the caller's visible index past this column, so the next column
            // gets the following slot.
            GridColumn column = new GridColumn()
            {
                Caption = DisplayName,
                FieldName = string.Concat(FieldName, ".", nameof(OverwriteNamedDataModel<string>.OverwriteValue)),
                Visible = true,
                VisibleIndex = ++visibleIndex,
                MinWidth = 100,
                MaxWidth = 1000,
                ColumnEdit = GetEdit()
            };
            column.OptionsColumn.AllowShowHide = false;
            return column;
        }
    }
}
