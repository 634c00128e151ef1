namespace Brivitro.Model.Data.CustomFields
{
    /// <summary>
    /// Report items whose name and title are cut to the lengths the repository can store
    /// (see ReportColumnSynchronizationObject.TruncateData).
    /// </summary>
    public interface IReportTruncateDataObject
    {
        string Name { get; set; }
        string Title { get; set; }
    }
}
