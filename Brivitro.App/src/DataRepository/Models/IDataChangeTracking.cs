using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported data change tracking, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface IDataChangeTracking : ITableLikeObject
    {
    }
}
