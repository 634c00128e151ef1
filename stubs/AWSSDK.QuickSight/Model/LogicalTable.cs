// Stand-in for the AWSSDK.QuickSight package: a logical table of a data set: a source with transforms.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class LogicalTable
    {
        public string Alias { get; set; }
        public LogicalTableSource Source { get; set; }
        public List<TransformOperation> DataTransforms { get; set; }
    }
}
