/*
 * Gathers the field expressions for a failed-rows query. Id fields come first, then the additional
 * fields, and all are joined with commas for the select list; sort fields are joined the same way.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.DataQuality.Models.FailedRows.Providers;

public class FailedRowsQueryData
{
    public int FailedRowsLimit { get; init; }

    public int NumberOfIdDataFields => FailedRowIdDataFields.Count;

    private IEnumerable<string> AllFields => FailedRowIdDataFields.Concat(FailedRowAdditionalDataFields);
    public List<string> FailedRowIdDataFields { get; } = new List<string>();
    public List<string> FailedRowAdditionalDataFields { get; } = new List<string>();
    /// <summary>
    /// Example: id fields [a] and additional fields [b, c] give "a, b, c"; with no fields this is
    /// an empty string.
    /// </summary>
    public string FieldsForSelect => string.Join(", ", AllFields);
    public List<string> FailedRowSortFields { get; } = new List<string>();
    public string FieldsForSorting => string.Join(", ", FailedRowSortFields);
}
