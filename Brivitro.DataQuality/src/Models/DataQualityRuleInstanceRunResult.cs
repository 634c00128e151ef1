/*
 * Holds the row counts produced by a rule instance run, each nullable, plus a failed-row list that
 * starts empty and is filled in place.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using System.Collections.Generic;

namespace Brivitro.DataQuality.Models;

public sealed class DataQualityRuleInstanceRunResult
{
    public long? NumberOfRowsThatFailedRule { get; set; }
    public long? NumberOfNullRows { get; set; }
    public long? NumberOfTestedRows { get; set; }
    public long? NumberOfAllRows { get; set; }
    public List<FailedRow> FailedRows { get; } = new();
}
