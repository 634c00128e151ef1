using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported table, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface ITable : ITableLikeObject
    {
    }
}
