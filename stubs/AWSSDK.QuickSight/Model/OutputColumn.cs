// Stand-in for the AWSSDK.QuickSight package: a column a data set outputs.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    public class OutputColumn
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public ColumnDataType Type { get; set; }
        public ColumnDataSubType SubType { get; set; }
    }
}
