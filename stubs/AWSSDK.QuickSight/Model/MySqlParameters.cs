// Stand-in for the AWSSDK.QuickSight package: the parameters of a database data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class MySqlParameters
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Database { get; set; }
    }
}
