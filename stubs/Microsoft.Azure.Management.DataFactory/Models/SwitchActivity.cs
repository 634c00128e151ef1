// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "Switch" in the service's JSON.</summary>
    public class SwitchActivity : ControlActivity
    {
        public IList<SwitchCase> Cases { get; set; }

        public IList<Activity> DefaultActivities { get; set; }
    }
}
