// Stand-in for the AWSSDK.QuickSight package: a column of a physical table.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    public class InputColumn
    {
        public string Name { get; set; }
        public InputColumnDataType Type { get; set; }
        public ColumnDataSubType SubType { get; set; }
    }
}
