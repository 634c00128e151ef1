/*
 * Exposes a table row and its repository as an ICube, adding nothing of its own: all behaviour
 * comes from TableLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.App.DataRepository.Models.Base;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    internal class Cube : TableLikeBaseObject, Brivitro.App.DataRepository.Models.ICube
    {
        public Cube(DbRepository repository, Brivitro.Model.Data.Tables.Tables.TableObject row): base(repository, row) { }
    }
}
