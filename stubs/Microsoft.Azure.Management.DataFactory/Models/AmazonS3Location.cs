// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class AmazonS3Location : DatasetLocation
    {
        public object BucketName { get; set; }

        public object Version { get; set; }
    }
}
