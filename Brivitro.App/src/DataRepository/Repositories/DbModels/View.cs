using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels;

/// <summary>
/// Class represents View model, with data taken from the database.
/// </summary>
internal class View : TableLikeBaseObject, IView
{
    /// <summary>
    /// Same shape as Topic; only the implemented interface tells them apart.
    /// </summary>
    public View(DbRepository repository, TableObject row) : base(repository, row)
    {

    }
}
