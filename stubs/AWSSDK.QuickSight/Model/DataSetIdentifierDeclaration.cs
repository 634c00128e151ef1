// Stand-in for the AWSSDK.QuickSight package: the identifier an analysis or dashboard definition uses for a data set.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DataSetIdentifierDeclaration
    {
        public string Identifier { get; set; }
        public string DataSetArn { get; set; }
    }
}
