// Stand-in for the AWSSDK.QuickSight package: a sheet of an analysis or dashboard.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class Sheet
    {
        public string SheetId { get; set; }
        public string Name { get; set; }
    }
}
