// Stand-in for the AWSSDK.QuickSight package: an analysis as the list call returns it.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    public class AnalysisSummary
    {
        public string AnalysisId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public ResourceStatus Status { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
