// Stand-in for the AWSSDK.QuickSight package: the parameters of an S3 data source.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class S3Parameters
    {
        public ManifestFileLocation ManifestFileLocation { get; set; }
    }
}
