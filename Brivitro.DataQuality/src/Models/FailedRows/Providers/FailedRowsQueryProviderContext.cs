/*
 * Init-only settings for building a failed-rows query. Every property is required, so an object
 * initializer must set all six.
 */
namespace Brivitro.DataQuality.Models.FailedRows.Providers;

public sealed class FailedRowsQueryProviderContext
{
    public required bool SaveFailedRows { get; init; }
    /// <summary>
    /// Required yet nullable, so callers must set it explicitly, even when the value is null.
    /// </summary>
    public required int? FailedRowsLimit { get; init; }
    public required string FailedRowsColumnsId { get; init; }
    public required string FailedRowsColumnsAdditional { get; init; }
    public required string FailedRowsColumnsSorting { get; init; }
    public required string DefinitionType { get; init; }
}
