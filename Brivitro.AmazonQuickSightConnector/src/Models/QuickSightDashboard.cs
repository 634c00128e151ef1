/*
 * Builds a dashboard record from QuickSight API results, either after a successful describe call
 * or after a failed one. Both constructors copy identity and timestamps from the summary, so a
 * dashboard whose describe failed still carries its id, name and times. The full constructor links
 * the source analysis, then fills the column list from the version definition or, lacking one,
 * from the published sheets.
 */
using Amazon.QuickSight.Model;
using Brivitro.AmazonQuickSightConnector.Factories;
using Brivitro.AmazonQuickSightConnector.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class QuickSightDashboard
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
        public bool IsDescribeFailed { get; private set; }
        /// <summary>
        /// Both lists start empty rather than null, so callers can enumerate them even when a
        /// constructor adds nothing.
        /// </summary>
        public List<QuickSightColumn> Columns { get; private set; } = [];
        public List<string> DownstreamAnalyses { get; private set; } = [];
        public string DescribeFailedErrorMessage { get; private set; } = string.Empty;

        /// <summary>
        /// Always sets the failure flag and keeps the error message. Columns and downstream
        /// analyses stay empty.
        /// </summary>
        /// <summary>
        /// Reads a described dashboard. The analysis it was published from becomes its downstream
        /// analysis; columns come from the version definition when there is one (calculated fields,
        /// then sheets with their visuals, in one position sequence), otherwise from the published
        /// version's sheets.
        /// </summary>
        public QuickSightDashboard(Dashboard dashboard, DashboardSummary dashboardSummary, DashboardVersionDefinition dashboardDefinition)
        {
            Id = dashboardSummary.DashboardId;
            Name = dashboardSummary.Name;
            CreatedTime = dashboardSummary.CreatedTime;
            LastUpdatedTime = dashboardSummary.LastUpdatedTime;

            // Null-conditional access passes null when the dashboard or its version is absent; the
            // analysis is added only when a GUID comes back.
            var sourceAnalysisGuid = ArnHelper.GetGuid(dashboard?.Version?.SourceEntityArn);
            if (sourceAnalysisGuid != null)
                DownstreamAnalyses.Add(sourceAnalysisGuid);

            // One counter shared by calculated fields and sheets, e.g. two calculated fields take
            // 1 and 2, then the first sheet takes 3 and the second 4.
            int columnPosition = 1;
            if (dashboardDefinition != null)
            {
                if (dashboardDefinition.CalculatedFields != null)
                {
                    Columns.AddRange(dashboardDefinition.CalculatedFields
                        .Where(x => x != null)
                        .Select(x => new QuickSightColumn(x, columnPosition++, dashboardDefinition.DataSetIdentifierDeclarations)));
                }
                if (dashboardDefinition.Sheets != null)
                {
                    foreach (var sheet in dashboardDefinition.Sheets.Where(x => x != null))
                    {
                        Columns.Add(new QuickSightColumn(sheet, columnPosition++));
                        // Visual positions restart at 1 for each sheet and do not advance the
                        // shared column counter.
                        int visualPosition = 1;
                        foreach (var visual in sheet.Visuals?.Where(x => x != null) ?? Enumerable.Empty<Visual>())
                        {
                            var column = QuickSightColumnFactory.GetQuickSightColumn(visual, visualPosition++, 2, sheet.Name, sheet.SheetId);
                            // The position is incremented before this check, so a visual the
                            // factory rejects still uses up its number and leaves a gap.
                            if (column != null)
                                Columns.Add(column);
                        }
                    }
                }
            }
            else if (dashboard?.Version?.Sheets != null)
            {
                // Used only when no definition was given: each sheet becomes a column, with no
                // calculated fields or visuals.
                foreach (var sheet in dashboard.Version.Sheets.Where(x => x != null))
                {
                    Columns.Add(new QuickSightColumn(sheet, columnPosition++));
                }
            }
        }

        public QuickSightDashboard(DashboardSummary dashboardSummary, string errorMessage)
        {
            Id = dashboardSummary.DashboardId;
            Name = dashboardSummary.Name;
            CreatedTime = dashboardSummary.CreatedTime;
            LastUpdatedTime = dashboardSummary.LastUpdatedTime;

            IsDescribeFailed = true;
            DescribeFailedErrorMessage = errorMessage;
        }
    }
}
