/*
 * Carries the queries for one rule run: four count queries as SQL strings and the failed-rows
 * query as a model, any of which may be null.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;

namespace Brivitro.DataQuality.Models;

public sealed class DataQualityRuleRunQueries
{
    public string? NumberOfRowsThatFailedRuleQuery { get; set; }
    public FailedRowsQueryModel? FailedRowsQuery { get; set; }
    public string? NumberOfNullRowsQuery { get; set; }
    public string? NumberOfTestedRowsQuery { get; set; }
    public string? NumberOfAllRowsQuery { get; set; }
}
