// Stand-in for the DevExpress WinForms control suite: the export column of a grid column.
namespace DevExpress.XtraGrid.Views.Printing
{
    /// <summary>The export column of a grid column (what a data-aware export passes as the cell's column).</summary>
    public class ColumnImplementer : DevExpress.Export.IColumn
    {
        public ColumnImplementer(DevExpress.XtraGrid.Columns.GridColumn gridColumn) { GridColumn = gridColumn; }

        public DevExpress.XtraGrid.Columns.GridColumn GridColumn { get; }

        public string FieldName => GridColumn?.FieldName;
    }
}
