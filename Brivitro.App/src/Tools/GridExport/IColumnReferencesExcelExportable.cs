namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a row of a column with the columns it references gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface IColumnReferencesExcelExportable
    {
        string ReferencesStringCommaDelimited { get; }
    }
}
