// Stand-in for the AWSSDK.QuickSight package: a visual of a sheet definition.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class FilledMapVisual
    {
        public string VisualId { get; set; }
        public VisualTitleLabelOptions Title { get; set; }
        public VisualSubtitleLabelOptions Subtitle { get; set; }
    }
}
