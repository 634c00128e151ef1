using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// brivitro.lookup_values as a function is not translated and always errors; the placeholder
    /// form is handled elsewhere.
    /// </summary>
    public sealed class LookupValuesFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.lookup_values";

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
