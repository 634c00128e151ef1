// Stand-in for the AWSSDK.QuickSight package: a short text, plain or rich.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ShortFormatText
    {
        public string PlainText { get; set; }
        public string RichText { get; set; }
    }
}
