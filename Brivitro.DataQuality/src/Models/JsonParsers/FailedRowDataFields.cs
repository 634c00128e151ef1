/*
 * Lists the failed-row data fields as column entries and phrase entries; both lists default to
 * empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Models.JsonParsers;

public sealed class FailedRowDataFields
{
    public List<ColumnField> ColumnFields { get; init; } = new();
    public List<PhraseField> PhraseFields { get; init; } = new();
}
