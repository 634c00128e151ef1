/*
 * A read-only list of update column pairs whose source and target share the type T. Count,
 * indexing and enumeration go straight to the list given at construction, which is held rather
 * than copied, so later changes to it show through.
 */
using System.Collections;
using System.Collections.Generic;

namespace Parsers.Domain
{
    public class UpdateColumns<T> : IReadOnlyList<UpdateColumn<T, T>>
    {
        IReadOnlyList<UpdateColumn<T, T>> UpdatedColumns { get; }

        public int Count => UpdatedColumns.Count;

        internal UpdateColumns(IReadOnlyList<UpdateColumn<T, T>> columnPairList)
        {
            UpdatedColumns = columnPairList;
        }

        public UpdateColumn<T, T> this[int index] => UpdatedColumns[index];

        public IEnumerator<UpdateColumn<T, T>> GetEnumerator() => UpdatedColumns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
