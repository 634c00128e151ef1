// Stand-in for the AWSSDK.QuickSight package: a dashboard as the list call returns it.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DashboardSummary
    {
        public string DashboardId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public long PublishedVersionNumber { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastPublishedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
