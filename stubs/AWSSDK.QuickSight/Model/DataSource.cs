// Stand-in for the AWSSDK.QuickSight package: a data source.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    /// <summary>
    /// Unlike the SDK class, this stub lacks ErrorInfo, SslProperties and VpcConnectionProperties.
    /// </summary>
    public class DataSource
    {
        public string DataSourceId { get; set; }
        public string Arn { get; set; }
        public string Name { get; set; }
        public DataSourceType Type { get; set; }
        public ResourceStatus Status { get; set; }
        public DataSourceParameters DataSourceParameters { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
