/*
 * Wraps a repository TableObject row as an IGraphEdge; every member it has is inherited from
 * TableLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class GraphEdge : TableLikeBaseObject, IGraphEdge
    {
        /// <summary>
        /// Adds no checks of its own; both arguments pass unchanged to the base.
        /// </summary>
        public GraphEdge(DbRepository repository, TableObject row) :
            base(repository, row)
        {
        }
    }
}
