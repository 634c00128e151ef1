namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a row of a column with its linked terms gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface IColumnLevelTermsExcelExportable
    {
        string LinkedTermsString { get; }
    }
}
