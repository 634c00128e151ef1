/*
 * Builds a regex rule's query text for SQL Server. It also takes processing options, which the
 * general regex processor does not.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRegexRuleForSqlServerProcessor
{
    Result<string> Process(InstanceQueryProcessingDefinitionInfo ruleInfo, InstanceQueryProcessingOptions options);
}
