/*
 * Handles one named variable. VariableName says which variable, and Process rewrites the rule
 * definition using the variables context.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors;

internal interface IInstanceQueryVariableProcessor
{
    string VariableName { get; }

    Result<string> Process(string ruleDefinition, InstanceQueryVariablesProcessorContext context);
}
