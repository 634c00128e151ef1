using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported app list, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface IAppList : ITableLikeObject
    {
    }
}
