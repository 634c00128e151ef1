/*
 * Replaces every occurrence of the table-name variable in an instance query with the context's
 * table name, inserted exactly as stored. A query without the variable, or a null query, comes
 * back unchanged as a success.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors
{
    internal sealed class TableNameVariableProcessor : IInstanceQueryVariableProcessor
    {
        public string VariableName => VariablesHelpers.TableNameVariableName;

        public Result<string?> Process(string? instanceQuery,
                                       InstanceQueryVariablesProcessorContext context)
        {
            // This runs before the query check, so a null context throws even when there is
            // nothing to replace.
            ArgumentNullException.ThrowIfNull(context);

            if (instanceQuery?.Contains(VariablesHelpers.FormatParameter(VariableName)) != true)
            {
                return Result.Success(instanceQuery);
            }

            instanceQuery = instanceQuery.Replace(VariablesHelpers.FormatParameter(VariableName),
                                                  context.QueryObjectInfo.TableName);
            return Result.Success(instanceQuery);
        }
    }
}
