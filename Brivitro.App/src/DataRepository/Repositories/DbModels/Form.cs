/*
 * Wraps a repository TableObject row as an IForm; every member it has is inherited from
 * TableLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Form : TableLikeBaseObject, IForm
    {
        /// <summary>
        /// Adds no checks of its own; both arguments pass unchanged to the base.
        /// </summary>
        public Form(DbRepository repository, TableObject row) :
            base(repository, row)
        {
        }
    }
}
