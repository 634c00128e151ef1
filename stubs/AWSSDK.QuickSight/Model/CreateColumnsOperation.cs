// Stand-in for the AWSSDK.QuickSight package: adds calculated columns.
using System;
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class CreateColumnsOperation
    {
        public List<CalculatedColumn> Columns { get; set; }
    }
}
