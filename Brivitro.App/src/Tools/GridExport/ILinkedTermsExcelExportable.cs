namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a row of an element linked to a term gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface ILinkedTermsExcelExportable
    {
        string ElementNameWithTitleAndPath { get; }
    }
}
