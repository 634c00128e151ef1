/*
 * Wraps a ProcedureObject row, not a TableObject, as an ISqlScript; the repository and row go
 * unchanged to ProcedureLikeBaseObject, which supplies every member.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Procedures.Procedures;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class SqlScript : ProcedureLikeBaseObject, ISqlScript
    {
        public SqlScript(DbRepository repository, ProcedureObject row)
            : base(repository, row)
        {
        }
    }
}
