/*
 * Selects OpenLineage events inside a window that ends now and reaches lastDays back in UTC. The
 * two run methods first find RunIds with a COMPLETE event in the window, then query again for all
 * events of those runs. The namespace method lists namespaces in the window.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.DataAccess.LocalDatabase.Repositories
{
    public sealed class OpenLineageEventsRepository : Repository<OpenLineageEvents>, IOpenLineageEventsRepository
    {
        private const string COMPLETE_TYPE = "COMPLETE";

        public OpenLineageEventsRepository(RepositoryDbContext context) : base(context) { }

        /// <summary>
        /// With lastDays = 1 at 10:00 UTC, the cutoff is 10:00 UTC the day before, and at most one
        /// run per job and namespace is kept.
        /// </summary>
        public IEnumerable<OpenLineageEvents> GetLastCompletedRunEventsByJobAndNamespace(int lastDays = 1)
        {
            DateTime cutoffDate = DateTime.UtcNow.AddDays(-lastDays);
            var groupedEvents = Query()
                .Where(e => e.EventTime >= cutoffDate)
                .GroupBy(e => new { e.JobName, e.JobNamespace });

            // For each job, the run of its latest COMPLETE event in the window qualifies; its earlier events
            // are then returned even if they fall before the cutoff.
            var completedRunIds = groupedEvents
                .Where(g => g.Any(e => e.EventType == COMPLETE_TYPE))
                .Select(g => g.Where(e => e.EventType == COMPLETE_TYPE).OrderByDescending(e => e.EventTime).First().RunId).ToList();

            // Results are ordered by RunId only, so events within a run come in no set order.
            return Query()
                .Where(e => completedRunIds.Contains(e.RunId))
                .OrderBy(e => e.RunId).ToList();
        }

        /// <summary>
        /// Unlike the method above, every run with a COMPLETE event in the window counts, not only
        /// the latest one per job.
        /// </summary>
        public IEnumerable<IGrouping<string, OpenLineageEvents>> GetCompletedRunEventsGroupedByRunId(int lastDays = 1)
        {
            DateTime cutoffDate = DateTime.UtcNow.AddDays(-lastDays);
            var groupedEvents = Query()
                .Where(e => e.EventTime >= cutoffDate)
                .GroupBy(e => new { e.JobName, e.JobNamespace, e.RunId });

            var completedRunIds = groupedEvents
                .Where(g => g.Any(e => e.EventType == COMPLETE_TYPE))
                .Select(g => g.Key.RunId).ToList();

            // Sorting happens in the query; grouping by RunId happens in memory after ToList, so
            // each group keeps its events in time order.
            return Query()
                .Where(e => completedRunIds.Contains(e.RunId))
                .OrderBy(e => e.RunId)
                .ThenBy(e => e.EventTime)
                .ToList()
                .GroupBy(e => e.RunId);
        }

        /// <summary>
        /// Includes events of any type, not only completed ones, and nothing runs until the result
        /// is enumerated, since no ToList is applied.
        /// </summary>
        public IEnumerable<string> GetDistinctNamespaces(int lastDays = 1)
        {
            DateTime cutoffDate = DateTime.UtcNow.AddDays(-lastDays);
            return Query().Where(e => e.EventTime >= cutoffDate).Select(g => g.JobNamespace).Distinct();
        }
    }
}
