// Stand-in for the AWSSDK.QuickSight package: a dashboard with its published version.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class Dashboard
    {
        public string DashboardId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public DashboardVersion Version { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastPublishedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
