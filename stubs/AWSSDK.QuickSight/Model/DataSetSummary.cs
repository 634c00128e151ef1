// Stand-in for the AWSSDK.QuickSight package: a data set as the list call returns it.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DataSetSummary
    {
        public string DataSetId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
