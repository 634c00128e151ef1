using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported sequence, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface ISequence : ITableLikeObject
    {
    }
}
