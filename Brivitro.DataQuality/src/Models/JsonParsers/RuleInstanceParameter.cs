/*
 * Immutable pair of name and value strings, compared by value as a record.
 */
namespace Brivitro.DataQuality.Models.JsonParsers;
public record RuleInstanceParameter(string Name, string Value);
