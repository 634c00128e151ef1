/*
 * Repository contract for DqRuleInstances entities, adding one query to the generic IRepository
 * members.
 */
using System.Collections.Generic;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IDataQualityRuleInstancesRepository : IRepository<DqRuleInstances>
    {
        /// <summary>
        /// The severity values arrive as a HashSet, so any duplicates a caller supplies are already
        /// merged before the call.
        /// </summary>
        IEnumerable<DqRuleInstances> GetRuleInstances(int databaseId, HashSet<int> severity);
    }
}
