/*
 * Holds one failing row's column values and builds the row's id from its identity-column values.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Models.FailedRows.Executors;

public sealed class FailedRow
{
    /// <summary>
    /// Values are joined in list order, so identity values "7" and null give "7_NULL". A row with
    /// no identity values gets an empty id.
    /// </summary>
    public string FailedRowId => string.Join(
        "_",
        Values
            .Where(value => value.IsIdentity)
            .Select(value => value.ColumnValue ?? "NULL"));

    public List<FailedRowValue> Values { get; set; } = [];
}
