// Stand-in for the AWSSDK.QuickSight package: the title of a visual.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class VisualTitleLabelOptions
    {
        public ShortFormatText FormatText { get; set; }
        public string Visibility { get; set; }
    }
}
