// Stand-in for the AWSSDK.QuickSight package: a version of a dashboard.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    /// <summary>
    /// Unlike the SDK class, this stub has no Description, Errors or ThemeArn.
    /// </summary>
    public class DashboardVersion
    {
        public long VersionNumber { get; set; }
        public string Arn { get; set; }
        public string SourceEntityArn { get; set; }
        public ResourceStatus Status { get; set; }
        public List<string> DataSetArns { get; set; }
        public List<Sheet> Sheets { get; set; }
        public DateTime CreatedTime { get; set; }
    }
}
