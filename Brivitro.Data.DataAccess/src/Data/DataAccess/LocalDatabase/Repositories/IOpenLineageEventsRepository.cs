/*
 * Declares the repository for OpenLineageEvents rows with three queries, each limited by a
 * lastDays window that defaults to 1.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public interface IOpenLineageEventsRepository : IRepository<OpenLineageEvents>
    {
        IEnumerable<OpenLineageEvents> GetLastCompletedRunEventsByJobAndNamespace(int lastDays = 1);
        /// <summary>
        /// Results come back grouped under string keys, so callers iterate the IGrouping sets
        /// rather than a flat list.
        /// </summary>
        IEnumerable<IGrouping<string, OpenLineageEvents>> GetCompletedRunEventsGroupedByRunId(int lastDays = 1);
        IEnumerable<string> GetDistinctNamespaces(int lastDays = 1);
    }
}
