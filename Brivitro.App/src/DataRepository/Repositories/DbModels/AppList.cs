/*
 * Exposes a table row as an IAppList, passing the repository and row straight to the table-like
 * base class.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Tables.Tables;
namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class AppList : TableLikeBaseObject, IAppList
    {
        public AppList(DbRepository repository, TableObject row) : base(repository, row) { }
    }
}
