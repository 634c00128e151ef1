/*
 * Base for each importable field column: each subclass supplies a bound field name, a caption, an
 * editor and a grid column built from them.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace Brivitro.App.ImportDescriptions.Tools.Fields
{
    public abstract class FieldDefinition
    {
        public abstract string DisplayName { get; }
        public bool IsSelected { get; set; }
        public abstract string FieldName { get; }

        public abstract GridColumn GetGridColumn(ref int visibleIndex);
        public abstract RepositoryItemTextEdit GetEdit();
    }
}
