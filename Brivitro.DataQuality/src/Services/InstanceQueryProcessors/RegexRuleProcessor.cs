/*
 * For engines outside the SQL Server family, validates the rule's regex and returns a SELECT that
 * filters the table with a brivitro.regex_not call on the column. The pattern is placed in a
 * quoted literal with its single quotes doubled.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    public sealed class RegexRuleProcessor : IRegexRuleProcessor
    {
        IRuleRegexValidator _ruleRegexValidator;

        public RegexRuleProcessor(IRuleRegexValidator ruleRegexValidator)
        {
            _ruleRegexValidator = ruleRegexValidator;
        }

        public Result<string?> Process(InstanceQueryProcessingDefinitionInfo definitionInfo)
        {
            var result = _ruleRegexValidator.Validate(definitionInfo);

            if (result.IsFailure)
            {
                return result;
            }

            // The null-values filter is written as the {{ name }} template here, not as the
            // formatted variable used in the SQL Server queries.
            return Result.Success((string?)$@"SELECT *
    FROM {{{{ {VariablesHelpers.TableNameVariableName} }}}}
    WHERE {{{{ {VariablesHelpers.NullValuesFilterVariableName} }}}}
brivitro.regex_not({VariablesHelpers.ColumnNameVariableFormatted}, '{result.Data?.Replace("'", "''")}')");
        }
    }
}
