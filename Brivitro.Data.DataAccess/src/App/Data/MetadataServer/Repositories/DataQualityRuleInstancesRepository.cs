/*
 * Reads the enabled DqRuleInstances rows of one database through the generic Repository base. The
 * rows can be narrowed to a set of severities, and each row comes back with its Rule loaded.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class DataQualityRuleInstancesRepository : Repository<DqRuleInstances>, IDataQualityRuleInstancesRepository
    {
        public DataQualityRuleInstancesRepository(RepositoryDbContext context) : base(context)
        {
        }
        public IEnumerable<DqRuleInstances> GetRuleInstances(int databaseId, HashSet<int> severity)
        {
            // A null or empty severity set applies no severity filter, while {1, 3} keeps only
            // instances with Severity 1 or 3. Include fetches the related Rule in the same query,
            // and ToList runs the query before returning.
            return Query()
            .Where(instance => instance.DatabaseId == databaseId 
                               && instance.Enabled == true 
                               && (severity == null || severity.Count == 0 || severity.Contains(instance.Severity)))
            .Include(r => r.Rule)
            .ToList();
        }
    }
}
