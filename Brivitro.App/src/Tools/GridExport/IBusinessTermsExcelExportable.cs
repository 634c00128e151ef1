namespace Brivitro.App.Tools.GridExport
{
    /// <summary>
    /// What a glossary term row gives the Excel export of a grid in place of the text shown in the grid.
    /// </summary>
    public interface IBusinessTermsExcelExportable
    {
        string FullName { get; }
    }
}
