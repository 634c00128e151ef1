// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    public class MappingDataFlow : DataFlow
    {
        public IList<DataFlowSource> Sources { get; set; }

        public IList<DataFlowSink> Sinks { get; set; }
    }
}
