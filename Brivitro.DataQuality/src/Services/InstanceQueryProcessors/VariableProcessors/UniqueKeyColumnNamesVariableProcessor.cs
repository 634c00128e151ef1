/*
 * Reports the unique-key column names variable as unsupported. A query containing it comes back as
 * an error that keeps the text, and any other query, including null, passes through as a success.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors
{
    internal sealed class UniqueKeyColumnNamesVariableProcessor : IInstanceQueryVariableProcessor
    {
        public string VariableName => VariablesHelpers.UniqueKeyColumnNamesVariableName;

        public Result<string?> Process(string? instanceQuery,
                                       InstanceQueryVariablesProcessorContext context)
        {
            // A null context throws before the query is examined.
            ArgumentNullException.ThrowIfNull(context);

            if (instanceQuery?.Contains(VariablesHelpers.FormatParameter(VariableName)) != true)
            {
                return Result.Success(instanceQuery);
            }

            return Result.ErrorWithData(instanceQuery, $"The {VariableName} variable is not yet implemented.");
        }
    }
}
