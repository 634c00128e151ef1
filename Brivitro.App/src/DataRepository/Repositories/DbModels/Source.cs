/*
 * Wraps a TableObject row as an ISource; the repository and row pass unchanged to
 * TableLikeBaseObject, and nothing else is added.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Source: TableLikeBaseObject, ISource
    {
        public Source(DbRepository repository, TableObject row)
            :base(repository, row)
        {
        }
    }
}
