/*
 * Exposes a procedure row as an IAPI, passing the repository and row straight to the
 * procedure-like base class.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Procedures.Procedures;
namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class API : ProcedureLikeBaseObject, IAPI
    {
        public API(DbRepository repository, ProcedureObject row) : base(repository, row) { }
    }
}
