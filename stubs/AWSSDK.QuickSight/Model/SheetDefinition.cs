// Stand-in for the AWSSDK.QuickSight package: a sheet of an analysis or dashboard definition.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class SheetDefinition
    {
        public string SheetId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public List<Visual> Visuals { get; set; }
    }
}
