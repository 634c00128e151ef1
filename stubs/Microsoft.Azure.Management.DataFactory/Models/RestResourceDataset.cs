// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "RestResource" in the service's JSON.</summary>
    public class RestResourceDataset : Dataset
    {
        public object RelativeUrl { get; set; }

        public object RequestMethod { get; set; }
    }
}
