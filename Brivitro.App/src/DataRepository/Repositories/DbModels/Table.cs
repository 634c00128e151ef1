/*
 * Wraps a TableObject row as an ITable; the constructor forwards the DbRepository and row to
 * TableLikeBaseObject and adds no members.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Table: TableLikeBaseObject, ITable
    {
        public Table(DbRepository repository, TableObject row)
            : base(repository, row)
        {
        }
    }
}
