// Stand-in for the AWSSDK.QuickSight package: the parameters of a Snowflake data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class SnowflakeParameters
    {
        public string Host { get; set; }
        public string Database { get; set; }
        public string Warehouse { get; set; }
    }
}
