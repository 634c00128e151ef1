// Stand-in for the AWSSDK.QuickSight package: a source table of a data set; exactly one member is set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class PhysicalTable
    {
        public RelationalTable RelationalTable { get; set; }
        public CustomSql CustomSql { get; set; }
        public S3Source S3Source { get; set; }
    }
}
