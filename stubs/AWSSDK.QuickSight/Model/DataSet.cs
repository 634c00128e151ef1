// Stand-in for the AWSSDK.QuickSight package: a data set: its physical tables (sources) and logical tables (transforms).
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DataSet
    {
        public string DataSetId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
        public Dictionary<string, PhysicalTable> PhysicalTableMap { get; set; }
        public Dictionary<string, LogicalTable> LogicalTableMap { get; set; }
        public List<OutputColumn> OutputColumns { get; set; }
    }
}
