// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Copy" in the service's JSON.</summary>
    public class CopyActivity : ExecutionActivity
    {
        public CopySource Source { get; set; }

        public CopySink Sink { get; set; }

        public object Translator { get; set; }

        public IList<DatasetReference> Inputs { get; set; }

        public IList<DatasetReference> Outputs { get; set; }
    }
}
