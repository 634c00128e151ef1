/*
 * Describes the rule definition behind an instance: its type, like pattern, name, definition text,
 * CLR function name and whether null can be an error, all required.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;

public sealed class InstanceQueryProcessingDefinitionInfo
{
    public required string Type { get; init; }
    public required string LikePattern { get; init; }
    public required string RuleName { get; init; }
    public required string RuleDefinition { get; init; }
    public required string ClrFunctionName { get; init; }
    public required bool NullCanBeError { get; init; }
}
