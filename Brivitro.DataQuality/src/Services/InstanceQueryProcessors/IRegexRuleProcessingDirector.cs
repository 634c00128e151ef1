/*
 * Builds a regex rule's query text from definition info and options, with an explicit flag marking
 * SQL Server or Azure targets.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

public interface IRegexRuleProcessingDirector
{
    Result<string> Process(
        InstanceQueryProcessingDefinitionInfo definitionInfo,
        InstanceQueryProcessingOptions options,
        bool isSqlServerOrAzure);
}
