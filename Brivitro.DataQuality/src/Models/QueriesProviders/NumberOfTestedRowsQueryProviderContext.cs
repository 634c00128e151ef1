/*
 * Bundles the definition type, the tested-rows count definition and the instance filter, all of
 * them required.
 */
namespace Brivitro.DataQuality.Models.QueriesProviders;

internal sealed class NumberOfTestedRowsQueryProviderContext
{
    public required string DefinitionType { get; init; }
    public required string TestedRowsCountDefinition { get; init; }
    public required string  InstanceFilter { get; init; }
}
