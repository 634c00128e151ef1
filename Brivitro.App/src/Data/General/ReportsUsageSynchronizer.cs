/*
 * Converts imported report usage metrics and viewers into database objects, keyed by the ids of
 * the matching reports already in the database. It then bulk-merges them through the shared unit
 * of work. A null or empty metric or viewer list is skipped, and the method returns true once it
 * finishes.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.Tools;
using static Brivitro.App.StaticData;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.Data.General;

internal class ReportsUsageSynchronizer
{
	public bool Synchronize(ReportsUsageContainer reportsUsage, List<BaseDataObject> reportLikeObjectsInDB, DateOnly? lastReportsUsageImportDate, Form owner = null)
	{
		// ToDictionary throws if two reports share an ExternalId or if an ExternalId is null.
		var reportsExternalIdToIdMap = reportLikeObjectsInDB.ToDictionary(x => x.ExternalId, x => x.Id);
		if (!reportsUsage.Metrics.IsNullOrEmpty())
		{
			// Rows that the converter returns as null are dropped. When a last import date is
			// given, only rows starting on or after that date are kept; with no date, every
			// non-null row passes.
			var reportsUsageMetricsValues = reportsUsage.Metrics.Select(x => x.ConvertToReportUsageMetricsObject(reportsExternalIdToIdMap))
														 .Where(x => x is not null && (lastReportsUsageImportDate is null || x.StartDate >= lastReportsUsageImportDate))
														 .ToArray();

			UnitOfWork.ReportsUsageMetrics.BulkMergeReportsUsageMetrics(reportsUsageMetricsValues,
															  owner);
		}

		if (!reportsUsage.Viewers.IsNullOrEmpty())
		{
			var reportsViewersValues = reportsUsage.Viewers.Select(x => x.ConvertToReportViewerObject(reportsExternalIdToIdMap))
														 .Where(x => x is not null && (lastReportsUsageImportDate is null || x.LastReportViewedDate >= lastReportsUsageImportDate))
														 .ToArray();

			UnitOfWork.ReportsViewers.BulkMergeReportsViewers(reportsViewersValues,
															  owner);
		}

		return true;
	}
}
