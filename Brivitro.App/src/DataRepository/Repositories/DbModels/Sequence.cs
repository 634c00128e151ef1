/*
 * Wraps a TableObject row as an ISequence; the row type is shared with tables, so this class alone
 * decides the exposed interface.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Sequence: TableLikeBaseObject, ISequence
    {
        public Sequence(DbRepository repository, TableObject row)
            :base(repository, row)
        {
        }
    }
}
