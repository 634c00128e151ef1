/*
 * Lists the failed-row sort fields as column entries and phrase entries; both lists default to
 * empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class FailedRowSortFields
{
    public List<ColumnSortField> ColumnFields { get; init; } = new();
    public List<PhraseSortField> PhraseFields { get; init; } = new();
}
