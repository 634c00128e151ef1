// Stand-in for the AWSSDK.QuickSight package: the subtitle of a visual.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class VisualSubtitleLabelOptions
    {
        public LongFormatText FormatText { get; set; }
        public string Visibility { get; set; }
    }
}
