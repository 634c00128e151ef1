/*
 * Replaces every occurrence of the column-name variable in an instance query with the context's
 * column name, inserted exactly as stored. A query without the variable, or a null query, is
 * returned unchanged as a success.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors
{
    internal sealed class ColumnNameVariableProcessor : IInstanceQueryVariableProcessor
    {
        public string VariableName => VariablesHelpers.ColumnNameVariableName;

        public Result<string?> Process(string? instanceQuery,
                                       InstanceQueryVariablesProcessorContext context)
        {
            // A null context throws even when the query has no variable, because this check runs
            // first.
            ArgumentNullException.ThrowIfNull(context);

            if (instanceQuery?.Contains(VariablesHelpers.FormatParameter(VariableName)) != true)
            {
                return Result.Success(instanceQuery);
            }

            // All occurrences are replaced in one call.
            instanceQuery = instanceQuery.Replace(VariablesHelpers.FormatParameter(VariableName),
                                                  context.QueryObjectInfo.ColumnName);
            return Result.Success(instanceQuery);
        }
    }
}
