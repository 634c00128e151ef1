// Stand-in for the AWSSDK.QuickSight package: a join of two logical tables.
using System;
using System.Collections.Generic;
using Amazon.QuickSight;

namespace Amazon.QuickSight.Model
{
    public class JoinInstruction
    {
        public string LeftOperand { get; set; }
        public string RightOperand { get; set; }
        public string OnClause { get; set; }
        public JoinType Type { get; set; }
    }
}
