// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a container activity with inner activities.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class UntilActivity : Activity
    {
        public IList<Activity> Activities { get; set; } = new List<Activity>();
    }
}
