using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Only brivitro.now() with empty parentheses is replaced; other forms remain, and no error is
    /// given.
    /// </summary>
    public sealed class NowFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.now";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            return Result.Success(ruleDefinition.Replace($"{FunctionName}()", queryBuilderHelpers.GetNowFunction()));
        }
    }
}
