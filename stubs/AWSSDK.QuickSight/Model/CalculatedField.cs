// Stand-in for the AWSSDK.QuickSight package: a calculated field of an analysis definition.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class CalculatedField
    {
        public string DataSetIdentifier { get; set; }
        public string Name { get; set; }
        public string Expression { get; set; }
    }
}
