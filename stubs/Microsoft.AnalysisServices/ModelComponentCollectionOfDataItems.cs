// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): the key columns of an attribute.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.AnalysisServices
{
    public class ModelComponentCollectionOfDataItems : IEnumerable<DataItem>
    {
        private readonly List<DataItem> items = new List<DataItem>();

        public int Count => items.Count;

        public DataItem Add(DataItem item)
        {
            items.Add(item);
            return item;
        }

        public IEnumerator<DataItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
