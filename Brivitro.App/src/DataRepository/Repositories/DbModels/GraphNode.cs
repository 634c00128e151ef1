/*
 * Wraps a repository TableObject row as an IGraphNode; every member it has is inherited from
 * TableLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// With no access modifier, this top-level type is internal, the same visibility Entity
    /// declares explicitly.
    /// </summary>
    class GraphNode : TableLikeBaseObject, IGraphNode
    {
        public GraphNode(DbRepository repository, TableObject row) :
            base(repository, row)
        {
        }
    }
}
