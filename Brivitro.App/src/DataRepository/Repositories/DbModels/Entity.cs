/*
 * Wraps a repository TableObject row as an IEntity; every member it has is inherited from
 * TableLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Entity: TableLikeBaseObject, IEntity
    {
        /// <summary>
        /// Adds no checks of its own; both arguments pass unchanged to the base.
        /// </summary>
        public Entity(DbRepository repository, TableObject row) :
            base(repository, row)
        {
        }
    }
}
