// Stand-in for the AWSSDK.QuickSight package: a visual without content.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class EmptyVisual
    {
        public string VisualId { get; set; }
        public string DataSetIdentifier { get; set; }
    }
}
