/*
 * Replaces the lookup-values variable in an instance query with the approved values of the lookup
 * linked to the rule's column, as a comma-separated list of quoted SQL strings. It asks the
 * repository provider for the lookup id and then for that lookup's values. It stops with an error
 * that keeps the query text when there is no column, no linked lookup or no values. Any exception,
 * including one from a null context, is returned as such an error instead of being thrown.
 */
using System;
using System.Linq;
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors.VariableProcessors
{
    internal sealed class LookupValuesVariableProcessor : IInstanceQueryVariableProcessor
    {
        ILookupValuesVariableProcessorRepositoryDataProvider _lookupValuesVariableProcessorRepositoryDataProvider;

        public LookupValuesVariableProcessor(ILookupValuesVariableProcessorRepositoryDataProvider lookupValuesVariableProcessorRepositoryDataProvider)
        {
            _lookupValuesVariableProcessorRepositoryDataProvider = lookupValuesVariableProcessorRepositoryDataProvider;
        }

        public string VariableName => VariablesHelpers.LookupValuesVariableName;

        public Result<string?> Process(string? instanceQuery,
                                      InstanceQueryVariablesProcessorContext context)
        {
            try
            {
                ArgumentNullException.ThrowIfNull(context);

                // A query without the variable passes through before the repository is called.
                if (instanceQuery?.Contains(VariablesHelpers.FormatParameter(VariableName)) != true)
                {
                    return Result.Success(instanceQuery);
                }

                if (context.ColumnId.HasValue == false)
                {
                    return Result.ErrorWithData(instanceQuery,
                        "The lookup_values was used in the rule not concerning column.");
                }

                int? idLookup = _lookupValuesVariableProcessorRepositoryDataProvider.GetLinkedLookupId(context.ColumnId.Value);

                if (idLookup.HasValue == false)
                {
                    return Result.ErrorWithData(instanceQuery,
                        "The lookup_values was used in the rule concerning column " +
                        "that is not linked to a lookup.");
                }

                // A null or empty list counts as no values.
                var values = _lookupValuesVariableProcessorRepositoryDataProvider.GetLookupApprovedValues(idLookup.Value);

                if (values == null || values.Count == 0)
                {
                    return Result.ErrorWithData(instanceQuery,
                        "The lookup_values was used in the rule concerning column " +
                        "that is linked to a lookup without any values.");
                }

                // Quotes inside values are doubled and each value is wrapped, so O'Brien and Smith
                // become 'O''Brien', 'Smith', replacing every occurrence of the variable.
                var escapedValues = values.Select(value => value.Replace("'", "''")).ToList();
                instanceQuery = instanceQuery.Replace(VariablesHelpers.FormatParameter(VariableName),
                                                      "'" + string.Join("', '", escapedValues) + "'");
                return Result.Success(instanceQuery);
            }
            catch (Exception ex)
            {
                return Result.ErrorWithData(instanceQuery, ex.Message);
            }
        }
    }
}
