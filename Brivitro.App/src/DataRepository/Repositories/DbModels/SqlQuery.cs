/*
 * Wraps a TableObject row as an ISqlQuery, inheriting everything from TableLikeBaseObject; its
 * constructor simply forwards the DbRepository and row to the base.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class SqlQuery: TableLikeBaseObject, ISqlQuery
    {
        public SqlQuery(DbRepository repository, TableObject row)
            :base(repository, row)
        {
        }
    }
}
