namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object whose changes are written to the change history: its id and its description.
    /// </summary>
    public interface IHistorySaveable
    {
        int Id { get; }
        string Description { get; }
    }
}
