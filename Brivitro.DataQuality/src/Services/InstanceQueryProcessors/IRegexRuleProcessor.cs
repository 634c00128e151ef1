/*
 * Builds a regex rule's query text from definition info alone, without the options the SQL Server
 * variant takes.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRegexRuleProcessor
{
    Result<string> Process(InstanceQueryProcessingDefinitionInfo ruleInfo);
}
