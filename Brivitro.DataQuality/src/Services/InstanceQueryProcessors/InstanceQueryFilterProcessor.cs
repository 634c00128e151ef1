/*
 * Substitutes the rule's row filter for the row-filter placeholder in a query, falling back to an
 * always-true condition so the surrounding WHERE clause stays valid.
 */
using Brivitro.Shared.Tools.Utils;
using System;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Processor that replaces the "row_filter" token in a rule instance with the appropriate filter.
/// </summary>
public sealed class InstanceQueryFilterProcessor : IInstanceQueryFilterProcessor
{
    /// <summary>
    /// Processes the rule instance.
    /// </summary>
    /// <param name="instanceQuery">Instance query with the "row_filter" token to process.</param>
    /// <param name="ruleFilter">Filter to use for validation.</param>
    /// <returns>Object containing the processed rule instance query and potential errors. Otherwise, the original rule is 'processed' and includes the "token" used, unless the validation is global or not executed on a specific column.</returns>
    public Result<string> Process(string instanceQuery, string ruleFilter)
    {
        // Blank queries are returned as they are, and this counts as success rather than an error.
        if (string.IsNullOrWhiteSpace(instanceQuery))
        {
            return Result.Success(instanceQuery);
        }

        // A null or whitespace filter becomes 1=1, so 'WHERE {{ row_filter }}' turns into 'WHERE
        // 1=1'. A query without the token passes through unchanged.
        var filterDefinitionPart = !string.IsNullOrWhiteSpace(ruleFilter) ? ruleFilter : "1=1";

        instanceQuery = instanceQuery.Replace("{{ row_filter }}", filterDefinitionPart);

        return Result.Success(instanceQuery);
    }
}
