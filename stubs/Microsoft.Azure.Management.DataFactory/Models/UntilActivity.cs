// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Until" in the service's JSON.</summary>
    public class UntilActivity : ControlActivity
    {
        public Expression Expression { get; set; }

        public IList<Activity> Activities { get; set; }
    }
}
