// Stand-in for the AWSSDK.QuickSight package: the source of a logical table: a physical table, a join or another data set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class LogicalTableSource
    {
        public string PhysicalTableId { get; set; }
        public string DataSetArn { get; set; }
        public JoinInstruction JoinInstruction { get; set; }
    }
}
