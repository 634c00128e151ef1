using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels;

/// <summary>
/// Class represents Topic model, with data taken from the database.
/// </summary>
internal class Topic : TableLikeBaseObject, ITopic
{
    /// <summary>
    /// All state and behaviour come from the base, built from the table row.
    /// </summary>
    public Topic(DbRepository repository, TableObject row) : base(repository, row)
    {

    }
}
