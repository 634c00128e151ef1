// Stand-in for the Microsoft.AnalysisServices package (Tabular Object Model): a named collection of model objects. No server can be reached
// from here, so these objects only ever hold what code puts into them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AnalysisServices.Tabular
{
    public class NamedMetadataObjectCollection<T> : IEnumerable<T> where T : NamedMetadataObject
    {
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;

        public T this[string name] => Find(name) ?? throw new ArgumentException($"No object named '{name}'.", nameof(name));

        public T this[int index] => items[index];

        public T Find(string name) => items.FirstOrDefault(item => string.Equals(item.Name, name, StringComparison.Ordinal));

        public bool Contains(string name) => Find(name) != null;

        public bool ContainsName(string name) => Contains(name);

        public void Add(T item) => items.Add(item);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
