/*
 * Wraps a repository ProcedureObject row as an IJob; every member it has is inherited from
 * ProcedureLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Procedures.Procedures;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Job : ProcedureLikeBaseObject, IJob
    {
        /// <summary>
        /// Adds no checks of its own; both arguments pass unchanged to the base.
        /// </summary>
        public Job(DbRepository repository, ProcedureObject row) :
            base(repository, row)
        {
        }
    }
}
