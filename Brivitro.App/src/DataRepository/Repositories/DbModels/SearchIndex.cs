/*
 * Wraps a TableObject row as an ISearchIndex, with all behaviour inherited from
 * TableLikeBaseObject; the constructor only forwards the repository and row.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class SearchIndex: TableLikeBaseObject, ISearchIndex
    {
        public SearchIndex(DbRepository repository, TableObject row)
            :base(repository, row)
        {
        }
    }
}
