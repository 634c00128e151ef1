// Stand-in for the Sap.Data.Hana.Core package: the errors of a HanaException.
using System.Collections;
using System.Collections.Generic;

namespace Sap.Data.Hana
{
    public sealed class HanaErrorCollection : ICollection
    {
        private readonly List<HanaError> errors = new List<HanaError>();

        public int Count => errors.Count;

        public bool IsSynchronized => false;

        public object SyncRoot => this;

        public HanaError this[int index] => errors[index];

        internal void Add(HanaError error)
        {
            errors.Add(error);
        }

        public void CopyTo(System.Array array, int index)
        {
            ((ICollection)errors).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return errors.GetEnumerator();
        }
    }
}
