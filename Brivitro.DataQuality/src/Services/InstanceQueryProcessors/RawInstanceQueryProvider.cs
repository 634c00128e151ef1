/*
 * Builds the raw instance query for one rule. CUSTOM_SQL text is returned as written, REGEX rules
 * are first turned into a SELECT by the regex director, and other types keep their definition
 * text. On the three SQL Server family engines without the CLR assembly, text that calls
 * brivitro.regex and has a LIKE pattern is replaced by a NOT LIKE query. The result is then
 * wrapped as a derived table and given the row-filter variable, unless the text already contains
 * it. Only a failing regex step returns a failure.
 */
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataQuality.Services.InstanceQueryProcessors;
using Brivitro.DataSources.Common.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.Utils;
using Microsoft.Data.SqlClient;
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    public sealed class RawInstanceQueryProvider : IRawInstanceQueryProvider
    {
        IRegexRuleProcessingDirector _regexRuleProcessingDirector;
        IRuleLikePatternProcessor _ruleLikePatternProcessor;

        public RawInstanceQueryProvider(IRegexRuleProcessingDirector regexRuleProcessingDirector,
                                        IRuleLikePatternProcessor ruleLikePatternProcessor)
        {
            _regexRuleProcessingDirector = regexRuleProcessingDirector;
            _ruleLikePatternProcessor = ruleLikePatternProcessor;
        }

        public Result<string?> Provide(InstanceQueryProcessingDefinitionInfo definitionInfo,
                                   InstanceQueryProcessingObjectInfo objectInfo,
                                   InstanceQueryProcessingOptions options)
        {
            var rawRuleDefinition = definitionInfo.RuleDefinition;

            // CUSTOM_SQL returns before the wrapper, so it gets neither the derived-table form nor
            // the row filter. The type comparison is case-sensitive.
            if (definitionInfo.Type == "CUSTOM_SQL")
            {
                return Result.Success(rawRuleDefinition);
            }

            var profilingDatabaseType = ProfilingDatabaseTypeEnum.GetProfilingDatabaseTypeEnum(objectInfo.DatabaseType);

            // SQL Server, Azure SQL Data Warehouse and Fabric Data Warehouse share the CLR and
            // LIKE handling, while any other engine takes the generic brivitro.regex_not form.
            bool isSqlServerOrAzure = profilingDatabaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.AzureSqlDataWarehouse ||
                                      profilingDatabaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.SqlServer ||
                                      profilingDatabaseType == ProfilingDatabaseTypeEnum.ProfilingDatabaseType.MsFabricDataWarehouse;

            if (definitionInfo.Type == "REGEX")
            {
                var result = _regexRuleProcessingDirector.Process(definitionInfo,
                                                                  options,
                                                                  isSqlServerOrAzure);

                if (result.IsFailure)
                {
                    // The director's failed result is passed up unchanged, so the definition is
                    // not wrapped.
                    return result;
                }

                rawRuleDefinition = result.Data;
            }

            // Without the CLR assembly, SQL Server cannot run brivitro.regex, so a rule that has a
            // LIKE pattern is rebuilt as a NOT LIKE check. Rules with no LIKE pattern keep the
            // regex text.
            if (isSqlServerOrAzure &&
                options.UseBrivitroClrAssembly == false &&
                rawRuleDefinition?.Contains("brivitro.regex", StringComparison.OrdinalIgnoreCase) == true &&
                string.IsNullOrEmpty(definitionInfo.LikePattern) == false)
            {
                // The rule text is dropped entirely. Because {{{{ in an interpolated string yields
                // {{, the table variable stays as {{ name }} template text.
                rawRuleDefinition = $@"SELECT *
FROM {{{{ {VariablesHelpers.TableNameVariableName} }}}}
WHERE {VariablesHelpers.ColumnNameVariableFormatted} IS NOT NULL
AND {_ruleLikePatternProcessor.Process(VariablesHelpers.ColumnNameVariableFormatted, definitionInfo.LikePattern)}";
            }

            // The LIKE branch and all non-CUSTOM_SQL paths end here, so each gets the same
            // wrapper.
            return Result.Success(GetRawSelectAllQuery(rawRuleDefinition));
        }

        private string? GetRawSelectAllQuery(string? rawRuleDefinition)
        {
            // For a definition d, the query is SELECT * FROM ( d ) test1 over three lines. A null
            // definition concatenates as an empty body.
            var query = "SELECT * FROM (\r\n" +
                "    " + rawRuleDefinition + "\r\n" +
                ") test1";

            // The fixed prefix cannot hold the variable, so this tests whether the rule text
            // already places the row filter, in which case no second WHERE is added.
            if (query.Contains(VariablesHelpers.RowFilterVariableFormatted))
            {
                return query;
            }
            else
            {
                return query + Environment.NewLine + "WHERE " + VariablesHelpers.RowFilterVariableFormatted;
            }
        }
    }
}
