/*
 * Describes the import grid column for one custom field, taking its bound name and caption from
 * the wrapped custom field and choosing an editor by the field's type.
 */
using Brivitro.DataProcessing.CustomFields;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics.CodeAnalysis;
using Brivitro.Shared.Enums;
using Brivitro.App.UserControls;

namespace Brivitro.App.ImportDescriptions.Tools.Fields
{
    public class CustomFieldFieldDefinition : FieldDefinition
    {
        public CustomFieldFieldDefinition(CustomFieldRowExtended customField)
        {
            CustomField = customField;
        }

        public CustomFieldRowExtended CustomField { get; set; }

        public override string FieldName => CustomField.FieldPropertyName;

        public override string DisplayName => CustomField.Title;

        public override RepositoryItemTextEdit GetEdit()
        {
            // Text-type custom fields get an auto-height memo editor that grows with its content,
            // and every other type gets a fixed-height single-line editor.
            if (CustomField.Type == CustomFieldTypeEnum.CustomFieldType.Text)
            {
                return new RepositoryItemAutoHeightMemoEdit() { AutoHeight = true };
            }
            return new RepositoryItemCustomTextEdit() { AutoHeight = false };
        }

        public override GridColumn GetGridColumn(ref int visibleIndex)
        {
            // The column binds to the OverwriteValue member of the field's property, so a property
            // named "Field1" gives "Field1.OverwriteValue". The pre-increment advances the
            // caller's visible index by one per column, and Tag keeps the custom field with the
            // column.
            GridColumn column = new GridColumn()
            {
                Caption = DisplayName,
                FieldName = string.Concat(FieldName, ".", nameof(OverwriteNamedDataModel<string>.OverwriteValue)),
                Visible = true,
                VisibleIndex = ++visibleIndex,
                Tag = CustomField,
                ColumnEdit = GetEdit(),
            };
            // Users cannot hide or show this column from the grid's column customization.
            column.OptionsColumn.AllowShowHide = false;
            return column;
        }
    }
}
