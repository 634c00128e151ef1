namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// Business area: an area of the Queries database class. Adds no members to IArea.
    /// </summary>
    public interface IBusinessArea : IArea
    {
    }
}
