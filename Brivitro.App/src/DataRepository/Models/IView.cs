using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported view, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface IView : ITableLikeObject
    {
    }
}
