// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "ForEach" in the service's JSON.</summary>
    public class ForEachActivity : ControlActivity
    {
        public bool? IsSequential { get; set; }

        public Expression Items { get; set; }

        public IList<Activity> Activities { get; set; }
    }
}
