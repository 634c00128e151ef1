namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A row that carries its synchronization state as stored in the repository (e.g. "D" for deleted).
    /// </summary>
    public interface IStatus
    {
        string Status { get; }
    }
}
