/*
 * Declares the repository for lookup values over LookupsValues. It has a per-lookup list of
 * LookupValueObject models and two integer counters, each keyed by the lookup id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Lookups;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface ILookupValuesRepository : IRepository<LookupsValues>
    {
        IList<LookupValueObject> GetByLookupId(int lookupId);
        int GetLookupValuesForReviewCounter(int lookupId);
        int GetApprovedLookupValuesCounter(int lookupId);
    }
}
