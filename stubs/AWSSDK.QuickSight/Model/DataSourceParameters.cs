// Stand-in for the AWSSDK.QuickSight package: the connection parameters of a data source; the member for its kind is set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DataSourceParameters
    {
        public S3Parameters S3Parameters { get; set; }
        public RedshiftParameters RedshiftParameters { get; set; }
        public SqlServerParameters SqlServerParameters { get; set; }
        public MySqlParameters MySqlParameters { get; set; }
        public PostgreSqlParameters PostgreSqlParameters { get; set; }
        public SnowflakeParameters SnowflakeParameters { get; set; }
        public OracleParameters OracleParameters { get; set; }
    }
}
