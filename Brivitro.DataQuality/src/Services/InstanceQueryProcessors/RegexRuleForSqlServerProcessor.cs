/*
 * Builds the SELECT that returns the rows failing a regex rule on SQL Server family engines. With
 * the CLR assembly, it calls either the rule's own CLR function, when dedicated functions are
 * enabled and a name is set, or the shared Brivitro_RegEx_IsMatch with the validated pattern.
 * Without it, the rule's LIKE pattern becomes a NOT LIKE condition. Each query keeps the table,
 * column and null-values variables as template text for later substitution.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.Shared.Tools.Utils;
using System;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    public sealed class RegexRuleForSqlServerProcessor : IRegexRuleForSqlServerProcessor
    {
        IRuleRegexValidator _ruleRegexValidator;
        IRuleLikePatternProcessor _ruleLikePatternProcessor;

        public RegexRuleForSqlServerProcessor(IRuleRegexValidator ruleRegexValidator,
                                              IRuleLikePatternProcessor ruleLikePatternProcessor)
        {
            _ruleRegexValidator = ruleRegexValidator;
            _ruleLikePatternProcessor = ruleLikePatternProcessor;
        }

        public Result<string?> Process(InstanceQueryProcessingDefinitionInfo definitionInfo,
                                      InstanceQueryProcessingOptions options)
        {
            if (options.UseBrivitroClrAssembly)
            {
                if (options.UseDedicatedClrFunctions &&
                    !string.IsNullOrWhiteSpace(definitionInfo.ClrFunctionName))
                {
                    // A row fails when the function returns NULL or 0, so both are selected. The
                    // function name is inserted as written, and no regex validation runs on this
                    // path.
                    return Result.Success((string?)$@"SELECT *
FROM {{{{ {VariablesHelpers.TableNameVariableName} }}}}
WHERE {VariablesHelpers.NullValuesFilterVariableFormatted}
({definitionInfo.ClrFunctionName}({VariablesHelpers.ColumnNameVariableFormatted}) IS NULL
    OR {definitionInfo.ClrFunctionName}({VariablesHelpers.ColumnNameVariableFormatted}) = 0)");
                }

                // The regex is checked before it goes into a quoted SQL literal. Single quotes
                // in the pattern are doubled so they stay inside the literal.
                var regexResult = _ruleRegexValidator.Validate(definitionInfo);

                if (regexResult.IsFailure)
                {
                    // An invalid pattern is returned as the validator's failed result, and no
                    // query is built.
                    return regexResult;
                }

                // For example, the pattern it's becomes it''s inside the quoted literal.
                var regex = regexResult.Data?.Replace("'", "''");

                return Result.Success((string?)$@"SELECT *
FROM {{{{ {VariablesHelpers.TableNameVariableName} }}}}
WHERE {VariablesHelpers.NullValuesFilterVariableFormatted}
([dbo].[Brivitro_RegEx_IsMatch]({VariablesHelpers.ColumnNameVariableFormatted}, '{regex}') IS NULL
    OR [dbo].[Brivitro_RegEx_IsMatch]({VariablesHelpers.ColumnNameVariableFormatted}, '{regex}') = 0)");
            }
            else
            {
                var likePattern = definitionInfo.LikePattern;

                if (string.IsNullOrWhiteSpace(likePattern))
                {
                    // An empty or whitespace LIKE pattern throws rather than returning a failed
                    // Result, and the message names the rule.
                    throw new Exception($"The like pattern in the '{definitionInfo.RuleName}' rule is empty and cannot be processed.");
                }

                // The LIKE processor receives the formatted column variable, so the condition also
                // stays as template text.
                return Result.Success((string?)$@"SELECT *
FROM {{{{ {VariablesHelpers.TableNameVariableName} }}}}
WHERE {VariablesHelpers.NullValuesFilterVariableFormatted}
({_ruleLikePatternProcessor.Process(VariablesHelpers.ColumnNameVariableFormatted, likePattern)})");
            }
        }
    }
}
