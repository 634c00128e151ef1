using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Models
{
    /// <summary>
    /// An exported graph node, with the columns, relations, keys, triggers and dependencies of a table-like object.
    /// </summary>
    public interface IGraphNode : ITableLikeObject
    {
    }
}
