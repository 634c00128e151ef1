// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a condition activity with its two branches.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class IfConditionActivity : Activity
    {
        public IList<Activity> IfTrueActivities { get; set; } = new List<Activity>();
        public IList<Activity> IfFalseActivities { get; set; } = new List<Activity>();
    }
}
