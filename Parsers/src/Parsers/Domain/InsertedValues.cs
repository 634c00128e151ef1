/*
 * Exposes rows of values as a read-only list of InsertRow items. The constructors accept ready
 * rows, a collection of value lists (one row each), one row, a single value that becomes a one-row
 * list, or nothing for an empty list. Indexing and enumeration read the stored rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

#nullable enable

namespace Parsers.Domain;

public class InsertedValues<T> : IReadOnlyList<InsertRow<T>>
{
    private IReadOnlyList<InsertRow<T>> Values { get; }

    public int Count => Values.Count;

    internal InsertedValues(IReadOnlyList<InsertRow<T>> values)
    {
        Values = values;
    }

    internal InsertedValues(IReadOnlyCollection<IReadOnlyList<T>> values)
    {
        List<InsertRow<T>> valueRows = [];

        foreach (IReadOnlyList<T> value in values)
        {
            valueRows.Add(new(value));
        }

        Values = valueRows.AsReadOnly();
    }

    internal InsertedValues(InsertRow<T> valueRow) : this((IReadOnlyList<InsertRow<T>>)new ReadOnlyCollection<InsertRow<T>>([valueRow]))
    {
    }

    internal InsertedValues(T singleValue) : this(new InsertRow<T>(singleValue))
    {
    }

    internal InsertedValues()
    {
        Values = new ReadOnlyCollection<InsertRow<T>>([]);
    }

    /// <summary>
    /// An out-of-range index throws from ElementAt instead of returning a default.
    /// </summary>
    public InsertRow<T> this[int index] => Values.ElementAt(index);

    public IEnumerator<InsertRow<T>> GetEnumerator()
    {
        return Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
