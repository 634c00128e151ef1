// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a switch activity with cases and default activities.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class SwitchActivity : Activity
    {
        public IList<SwitchCase> Cases { get; set; } = new List<SwitchCase>();
        public IList<Activity> DefaultActivities { get; set; } = new List<Activity>();
    }
}
