/*
 * Wraps a domain row as a business domain; one constructor takes a full row with optional area
 * ids, the other a row without description.
 */
using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Domain;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    class BusinessDomain : Domain, IBusinessDomain
    {
        public BusinessDomain(DbRepository repository, DomainObject row, int[] areasIds = null) : base(repository, row, areasIds)
        {
        }

        /// <summary>
        /// The string cast selects the base overload that takes a null description.
        /// </summary>
        public BusinessDomain(DbRepository repository, DomainObjectWithoutDescription row) : base(repository, row, (string)null)
        {
        }
    }
}
