// Stand-in for the Microsoft.Azure.Management.DataFactory package (only the members the project uses).
using System.Collections.Generic;

namespace Microsoft.Azure.Management.DataFactory.Models
{
    /// <summary>MongoDB Atlas collection dataset.</summary>
    public class MongoDbAtlasCollectionDataset : Dataset
    {
        public object Collection { get; set; }
    }
}
