using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// brivitro.concat is detected but never translated. Any rule using it yields an error, with the
    /// rule text kept.
    /// </summary>
    public sealed class ConcatFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.concat";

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
