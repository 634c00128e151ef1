// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): a collection of the objects of one kind. No server can be
// reached from here, so a collection only ever holds what code puts into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AnalysisServices
{
    public class ModelComponentCollection<T> : IEnumerable<T> where T : ModelComponent
    {
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public T this[int index] => items[index];

        public T Find(string id) => items.OfType<NamedComponent>().FirstOrDefault(item => string.Equals(item.ID, id, StringComparison.Ordinal)) as T;

        public T FindByName(string name) => items.OfType<NamedComponent>().FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase)) as T;

        public T Add(T item)
        {
            items.Add(item);
            return item;
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
