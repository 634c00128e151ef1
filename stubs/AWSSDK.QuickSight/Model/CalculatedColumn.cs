// Stand-in for the AWSSDK.QuickSight package: a calculated column of a data set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class CalculatedColumn
    {
        public string ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string Expression { get; set; }
    }
}
