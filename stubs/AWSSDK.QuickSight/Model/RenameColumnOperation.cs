// Stand-in for the AWSSDK.QuickSight package: renames a column.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class RenameColumnOperation
    {
        public string ColumnName { get; set; }
        public string NewColumnName { get; set; }
    }
}
