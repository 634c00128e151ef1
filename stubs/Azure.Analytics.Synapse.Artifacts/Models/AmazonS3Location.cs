// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a location in Amazon S3.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class AmazonS3Location : DatasetLocation
    {
        public object BucketName { get; set; }
    }
}
