// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Query filter option for listing runs.</summary>
    public class RunQueryFilter
    {
        public RunQueryFilter()
        {
        }

        public RunQueryFilter(string operand, string operatorProperty, IList<string> values)
        {
            Operand = operand;
            OperatorProperty = operatorProperty;
            Values = values;
        }

        public string Operand { get; set; }

        public string OperatorProperty { get; set; }

        public IList<string> Values { get; set; }
    }
}
