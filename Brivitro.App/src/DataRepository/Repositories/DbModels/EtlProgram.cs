/*
 * Wraps a repository ProcedureObject row as an IEtlProgram; every member it has is inherited from
 * ProcedureLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Procedures.Procedures;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// With no access modifier, this top-level type is internal, the same visibility Entity
    /// declares explicitly.
    /// </summary>
    class EtlProgram: ProcedureLikeBaseObject, IEtlProgram
    {
        public EtlProgram(DbRepository repository, ProcedureObject row):
            base(repository, row)
        {
        }
    }
}
