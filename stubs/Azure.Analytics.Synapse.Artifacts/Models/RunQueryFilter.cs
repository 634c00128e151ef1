// Stand-in for the Azure.Analytics.Synapse.Artifacts package: one condition of a run query.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class RunQueryFilter
    {
        public RunQueryFilterOperand Operand { get; set; }
        public RunQueryFilterOperator Operator { get; set; }
        public IList<string> Values { get; set; } = new List<string>();

        public RunQueryFilter(RunQueryFilterOperand operand, RunQueryFilterOperator @operator, IEnumerable<string> values)
        {
            Operand = operand;
            Operator = @operator;
            Values = new List<string>(values);
        }
    }
}
