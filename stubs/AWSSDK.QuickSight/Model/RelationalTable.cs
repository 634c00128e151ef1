// Stand-in for the AWSSDK.QuickSight package: a table of a data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class RelationalTable
    {
        public string DataSourceArn { get; set; }
        public string Catalog { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public List<InputColumn> InputColumns { get; set; }
    }
}
