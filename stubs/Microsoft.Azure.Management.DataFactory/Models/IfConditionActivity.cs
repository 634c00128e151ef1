// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System;
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>Type "IfCondition" in the service's JSON.</summary>
    public class IfConditionActivity : ControlActivity
    {
        public Expression Expression { get; set; }

        public IList<Activity> IfTrueActivities { get; set; }

        public IList<Activity> IfFalseActivities { get; set; }
    }
}
