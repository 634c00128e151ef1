using Brivitro.DataSources.QueryBuilders.Interfaces;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.FunctionProcessors
{
    /// <summary>
    /// Only the exact form brivitro.current_user() is replaced. Other spellings stay in place, and
    /// no error is given.
    /// </summary>
    public sealed class CurrentUserFunctionProcessor : IInstanceQueryFunctionProcessor
    {
        public string FunctionName => "brivitro.current_user";

        public Result<string?> Process(string? ruleDefinition,
                                      IQueryBuilderHelpers queryBuilderHelpers)
        {
            if (ruleDefinition?.Contains(FunctionName) != true)
            {
                return Result.Success(ruleDefinition);
            }

            return Result.Success(ruleDefinition.Replace($"{FunctionName}()", queryBuilderHelpers.GetCurrentUser()));
        }
    }
}
