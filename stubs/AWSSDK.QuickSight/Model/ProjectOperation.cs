// Stand-in for the AWSSDK.QuickSight package: keeps only the listed columns.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ProjectOperation
    {
        public List<string> ProjectedColumns { get; set; }
    }
}
