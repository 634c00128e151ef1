namespace Brivitro.Tracking.Interfaces
{
    /// <summary>
    /// What an import event tells about the import run it belongs to.
    /// </summary>
    public interface ITrackingImportParameters
    {
        string ImportGuid { get; set; }
        string UpdateId { get; set; }
        string ImportType { get; set; }
    }
}
