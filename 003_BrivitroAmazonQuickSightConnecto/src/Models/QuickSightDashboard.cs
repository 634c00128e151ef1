using Amazon.QuickSight.Model;
using System;
using System.Collections.Generic;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    /// <summary>
    /// Dashboard record built when its details could not be described; only the summary fields are
    /// filled.
    /// </summary>
    public class QuickSightDashboard
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
        public bool IsDescribeFailed { get; private set; }
        public List<QuickSightColumn> Columns { get; private set; } = [];
        public List<string> DownstreamAnalyses { get; private set; } = [];
        public string DescribeFailedErrorMessage { get; private set; } = string.Empty;

        /// <summary>
        /// Always sets the failure flag and keeps the error message. Columns and downstream
        /// analyses stay empty.
        /// </summary>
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
