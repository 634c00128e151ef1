// Stand-in for the AWSSDK.QuickSight package: a file in S3 read through a data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class S3Source
    {
        public string DataSourceArn { get; set; }
        public List<InputColumn> InputColumns { get; set; }
    }
}
