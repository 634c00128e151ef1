// Stand-in for the AWSSDK.QuickSight package: the S3 location of a manifest file.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ManifestFileLocation
    {
        public string Bucket { get; set; }
        public string Key { get; set; }
    }
}
