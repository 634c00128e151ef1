namespace Brivitro.Model.Data.Common.Interfaces
{
    /// <summary>
    /// An object that belongs to another object (e.g. a column-like object to its table).
    /// </summary>
    public interface IObjectWithParent
    {
        int? ParentId { get; }
        /// <summary>The parent's type code, as stored.</summary>
        string ParentObjectType { get; }
    }
}
