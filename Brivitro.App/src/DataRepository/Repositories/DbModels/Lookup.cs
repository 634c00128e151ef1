/*
 * Wraps a repository LookupObject row as an ILookup; every member it has is inherited from
 * LookupLikeBaseObject.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Models.Aggregates;
using Brivitro.Model.Data.Lookups;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class Lookup : LookupLikeBaseObject, ILookup
    {
        /// <summary>
        /// Adds no checks of its own; both arguments pass unchanged to the base.
        /// </summary>
        public Lookup(DbRepository repository, LookupObject row) :
            base(repository, row)
        {
        }
    }
}
