// Stand-in for the AWSSDK.QuickSight package: a SQL query run on a data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class CustomSql
    {
        public string DataSourceArn { get; set; }
        public string Name { get; set; }
        public string SqlQuery { get; set; }
        public List<InputColumn> Columns { get; set; }
    }
}
