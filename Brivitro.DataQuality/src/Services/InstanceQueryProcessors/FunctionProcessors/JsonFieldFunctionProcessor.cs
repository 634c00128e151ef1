using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// brivitro.json_field has no translation, so any rule using it returns an error with the rule
    /// text.
    /// </summary>
    public sealed class JsonFieldFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.json_field";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            return Result.ErrorWithData(ruleDefinition, $"Parser for {FunctionName} is not implemented yet.");
        }
    }
}
