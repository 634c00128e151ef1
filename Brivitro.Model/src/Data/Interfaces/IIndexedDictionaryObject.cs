namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// An object a navigation index keeps by its id and groups by the database it belongs to.
    /// </summary>
    public interface IIndexedDictionaryObject
    {
        int Id { get; }

        int DatabaseId { get; }
    }
}
