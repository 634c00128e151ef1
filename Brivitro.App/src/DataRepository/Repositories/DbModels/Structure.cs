/*
 * Wraps a TableObject row as an IStructure; like Table and Sequence it shares TableLikeBaseObject
 * and differs only in the interface it exposes.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Structure: TableLikeBaseObject, IStructure
    {
        public Structure(DbRepository repository, TableObject row)
           : base(repository, row)
        {
        }
    }
}
