/*
 * Handles one named function in a rule definition. FunctionName says which function, and Process
 * rewrites the definition text.
 */
using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors;

public interface IInstanceQueryFunctionProcessor
{
    string FunctionName { get; }

    Result<string> Process(string ruleDefinition, IQueryBuilderHelpers queryBuilderHelpers);
}
