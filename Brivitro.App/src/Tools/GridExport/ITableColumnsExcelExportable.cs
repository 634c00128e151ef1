namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a table's column row gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface ITableColumnsExcelExportable
    {
        string FullName { get; }

        string JoinColumns { get; }
    }
}
