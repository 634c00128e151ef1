// Stand-in for the AWSSDK.QuickSight package: one transform of a logical table; exactly one member is set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class TransformOperation
    {
        public RenameColumnOperation RenameColumnOperation { get; set; }
        public CreateColumnsOperation CreateColumnsOperation { get; set; }
        public ProjectOperation ProjectOperation { get; set; }
    }
}
