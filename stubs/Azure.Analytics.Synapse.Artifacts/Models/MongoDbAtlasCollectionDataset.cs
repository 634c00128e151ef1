// Stand-in for the Azure.Analytics.Synapse.Artifacts package: a collection dataset.
using System;
using System.Collections.Generic;

namespace Azure.Analytics.Synapse.Artifacts.Models
{
    public class MongoDbAtlasCollectionDataset : Dataset
    {
        public object Collection { get; set; }
    }
}
