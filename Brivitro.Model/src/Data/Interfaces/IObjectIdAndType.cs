namespace Brivitro.Model.Data.Interfaces
{
    /// <summary>
    /// Read-only contract exposing an object's numeric id and its type as text.
    /// </summary>
    public interface IObjectIdAndType
    {
        int ObjectId { get; }
        string ObjectType { get; }
    }
}
