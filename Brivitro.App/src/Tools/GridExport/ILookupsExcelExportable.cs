namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a row of an element linked to a lookup gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface ILookupsExcelExportable
    {
        string ElementNameWithTitleAndPath { get; }
    }
}
