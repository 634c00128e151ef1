/*
 * Immutable record that carries two query strings together with a QueryObjectInfo value.
 */
namespace Brivitro.DataQuality.Models.InstanceQueryProcessors;
public record InstanceQueryProcessedData(string RuleInstanceQuery, string RawRuleInstanceQuery, QueryObjectInfo QueryObjectInfo);
