// Stand-in for the Azure.Analytics.Synapse.Artifacts package: one case of a switch activity.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class SwitchCase
    {
        public string Value { get; set; }
        public IList<Activity> Activities { get; set; } = new List<Activity>();
    }
}
