// Stand-in for the AWSSDK.QuickSight package: an analysis.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    /// <summary>
    /// Unlike the SDK class, this stub has no Errors or ThemeArn.
    /// </summary>
    public class Analysis
    {
        public string AnalysisId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public ResourceStatus Status { get; set; }
        public List<string> DataSetArns { get; set; }
        public List<Sheet> Sheets { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
