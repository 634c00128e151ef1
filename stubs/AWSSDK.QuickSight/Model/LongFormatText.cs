// Stand-in for the AWSSDK.QuickSight package: a long text, plain or rich.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class LongFormatText
    {
        public string PlainText { get; set; }
        public string RichText { get; set; }
    }
}
