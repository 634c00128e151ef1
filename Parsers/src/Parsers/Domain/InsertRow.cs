using System.Collections;
using System.Collections.Generic;

#nullable enable

namespace Parsers.Domain;

/// <summary>
/// One inserted row: its values in the order they are written.
/// </summary>
public class InsertRow<T> : IReadOnlyList<T>
{
    private IReadOnlyList<T> Values { get; }

    public int Count => Values.Count;

    internal InsertRow(IReadOnlyList<T> values)
    {
        Values = values ?? [];
    }

    /// <summary>
    /// A row that holds a single value.
    /// </summary>
    internal InsertRow(T singleValue)
    {
        Values = [singleValue];
    }

    public T this[int index] => Values[index];

    public IEnumerator<T> GetEnumerator() => Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
