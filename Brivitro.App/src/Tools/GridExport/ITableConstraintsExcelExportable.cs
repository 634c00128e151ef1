namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a key row gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface ITableConstraintsExcelExportable
    {
        string ColumnsString { get; }
    }
}
