namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// A row of a documented element that can be opened by its id.
    /// </summary>
    public interface IBasicData
    {
        int Id { get; }
    }
}
