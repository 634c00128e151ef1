/*
 * Rewrites the null-values placeholder in a rule query into a SQL predicate fragment, or deletes
 * it, depending on two flags; every path returns success and no error is ever added.
 */
using Brivitro.Shared.Tools.Utils;
using System;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Processor that replaces the "null_values_filter" token in a rule instance with the appropriate filter, based on whether null values indicate successful rule validation. 
/// </summary>
public sealed class InstanceNullValuesFilterProcessor : IInstanceNullValuesFilterProcessor
{
    /// <summary>
    /// Processes the rule instance.
    /// </summary>
    /// <param name="instanceQuery">Instance query with the "null_values_filter" token to process.</param>
    /// <param name="nullIsError">Indicates if null values should be regarded as an error in validation.</param>
    /// <param name="nullCanBeError">Indicates if null values in the specified column can be regarded as an error.</param>
    /// <returns>Object containing the processed rule instance query and potential errors. Otherwise, the original rule is 'processed' and includes the "token" used, unless the validation is global or not executed on a specific column.</returns>
    public Result<string> Process(string instanceQuery, bool nullIsError, bool nullCanBeError)
    {
        // A null query, or one without the exact token text (spaces included), is returned
        // unchanged; this check also keeps Replace from being called on null.
        if (instanceQuery is null
            || !instanceQuery.Contains("{{ null_values_filter }}"))
        {
            return Result.Success(instanceQuery);
        }

        // When nulls in the column can never count as errors, the token is removed so only the
        // rest of the condition remains.
        if (!nullCanBeError)
        {
            instanceQuery = instanceQuery.Replace("{{ null_values_filter }}", string.Empty);
            return Result.Success(instanceQuery);
        }

        // Both fragments end in OR or AND, so they must sit before the remaining condition. They
        // also keep a column-name placeholder that this step does not resolve. Example:
        // nullIsError true turns 'WHERE {{ null_values_filter }} x > 5' into 'WHERE {{ column_name
        // }} IS NULL OR x > 5'.
        var nullAsError = "{{ column_name }} IS NULL OR";
        var nullAsSuccess = "{{ column_name }} IS NOT NULL AND";
        string? finalDefinitionPart = nullIsError ? nullAsError : nullAsSuccess;

        instanceQuery = instanceQuery.Replace("{{ null_values_filter }}", finalDefinitionPart);

        return Result.Success(instanceQuery);
    }
}
