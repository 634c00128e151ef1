/*
 * Rewrites the filter rules of an XML import command in place so that they cover the object types
 * a source kind exposes, and reports whether anything changed. UpdateFilters picks one per-source
 * helper from the connection's database type. Each helper either retypes existing rules or appends
 * copies with a new object type, skipping a copy when a rule with the same name, schema, object
 * type and rule type already exists. UpdateSchemaFilter is a separate entry point for commands
 * generated before 24.2.0 or with no readable version: it expands schema include rules into one
 * schema-sourced include rule per matching schema found among repository tables, procedures and
 * reports.
 */
using Brivitro.App.Tools.CommandLine.Xml;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.CommandLine.ImportCommand
{
    public class ImportCommandFiltersUpdater
    {
        public static bool UpdateFilters(Xml.Import command)
        {
            // Without rules or a source connection the command is left untouched and reported as
            // unchanged.
            if (command?.FilterRules == null || command?.SourceDatabaseConnection == null)
            {
                return false;
            }

            bool isChanged = false;
            // Source types other than the five handled below fall through, so the method returns
            // false.
            DatabaseType sourceType = command.SourceDatabaseConnection.GetConnectionCommandType();
            if (sourceType == DatabaseType.Elasticsearch)
            {
                isChanged = UpdateElasticsearchFilter(command.FilterRules);
            }
            else if (sourceType == DatabaseType.Oracle)
            {
                isChanged = UpdateOracleFilter(command.FilterRules);
            }
            else if (sourceType == DatabaseType.SSIS)
            {
                isChanged = UpdateSSISFilter(command.FilterRules);
            }
            else if (sourceType == DatabaseType.Redash)
            {
                isChanged = UpdateRedashFilter(command.FilterRules);
            }
            else if (sourceType == DatabaseType.SsasMultidimensional)
            {
                isChanged = UpdateSsasMultidimensionalFilter(command.FilterRules);
            }

            return isChanged;
        }

        /// <summary>
        /// Retypes every Table rule to DataStream in place, so after the call no Table rule
        /// remains; null entries are skipped.
        /// </summary>
        private static bool UpdateElasticsearchFilter(FilterRulesCollection filterRules)
        {
            bool isChanged = false;
            if (filterRules?.Rules == null)
            {
                return isChanged;
            }

            foreach (FilterRule rule in filterRules.Rules)
            {
                if (rule != null && rule.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table)
                {
                    rule.ObjectType = FilterObjectTypeEnum.FilterObjectType.DataStream;
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Keeps each View rule and appends a MaterializedView copy beside it; for example View
        /// HR.EMP Include gains MaterializedView HR.EMP Include, and a second run finds that copy
        /// and returns false.
        /// </summary>
        private static bool UpdateOracleFilter(FilterRulesCollection filterRules)
        {
            bool isChanged = false;

            if (filterRules?.Rules == null)
            {
                return isChanged;
            }

            // Copies are gathered here and appended after the loop, so the sequence being
            // enumerated is not modified during the foreach.
            List<FilterRule> newRules = new List<FilterRule>();

            foreach (FilterRule rule in filterRules.Rules)
            {
                if (rule != null && rule.ObjectType == FilterObjectTypeEnum.FilterObjectType.View)
                {
                    FilterRule newRule = new FilterRule(rule) { ObjectType = FilterObjectTypeEnum.FilterObjectType.MaterializedView };
                    // Existence is checked only against the rules present before this call, not
                    // against copies already queued in newRules.
                    if (!filterRules.Rules.Any(x => x.Name == newRule.Name && x.Schema == newRule.Schema && x.ObjectType == newRule.ObjectType && x.RuleType == newRule.RuleType))
                    {
                        newRules.Add(newRule);
                        isChanged = true;
                    }
                }
            }

            // Rules is replaced by a new list on every call that passes the null check, even when
            // newRules is empty.
            filterRules.Rules = filterRules.Rules.Concat(newRules).ToList();

            return isChanged;
        }

        /// <summary>
        /// Unlike the Oracle case, the View rule itself becomes MaterializedView, so no View rule
        /// remains.
        /// </summary>
        private static bool UpdateSSISFilter(FilterRulesCollection filterRules)
        {
            bool isChanged = false;
            if (filterRules?.Rules == null)
            {
                return isChanged;
            }

            foreach (FilterRule rule in filterRules.Rules)
            {
                if (rule != null && rule.ObjectType == FilterObjectTypeEnum.FilterObjectType.View)
                {
                    rule.ObjectType = FilterObjectTypeEnum.FilterObjectType.MaterializedView;
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Each Query rule stays and may gain two copies, Dashboard and Visualization; each copy is
        /// added on its own, so only the missing one is added when the other already exists.
        /// </summary>
        private static bool UpdateRedashFilter(FilterRulesCollection filterRules)
        {
            bool isChanged = false;

            if (filterRules?.Rules == null)
            {
                return isChanged;
            }

            List<FilterRule> newRules = new List<FilterRule>();

            foreach (FilterRule rule in filterRules.Rules)
            {
                if (rule != null && rule.ObjectType == FilterObjectTypeEnum.FilterObjectType.Query)
                {
                    FilterRule newDashboardRule = new FilterRule(rule) { ObjectType = FilterObjectTypeEnum.FilterObjectType.Dashboard };
                    bool dashboardRulesExists = filterRules.Rules.Any(x => x.Name == newDashboardRule.Name && x.Schema == newDashboardRule.Schema && x.ObjectType == newDashboardRule.ObjectType && x.RuleType == newDashboardRule.RuleType);

                    FilterRule newVisualizationRule = new FilterRule(rule) { ObjectType = FilterObjectTypeEnum.FilterObjectType.Visualization };
                    bool visualizationRulesExists = filterRules.Rules.Any(x => x.Name == newVisualizationRule.Name && x.Schema == newVisualizationRule.Schema && x.ObjectType == newVisualizationRule.ObjectType && x.RuleType == newVisualizationRule.RuleType);

                    if (!dashboardRulesExists)
                    {
                        newRules.Add(newDashboardRule);
                        isChanged = true;
                    }
                    if (!visualizationRulesExists)
                    {
                        newRules.Add(newVisualizationRule);
                        isChanged = true;
                    }
                }
            }

            filterRules.Rules = filterRules.Rules.Concat(newRules).ToList();

            return isChanged;
        }

        /// <summary>
        /// Each Table rule stays and may gain MultidimensionDimension and MultidimensionCube
        /// copies, each added only if an equal rule is not already present.
        /// </summary>
        private static bool UpdateSsasMultidimensionalFilter(FilterRulesCollection filterRules)
        {
            bool isChanged = false;

            if (filterRules?.Rules == null)
            {
                return isChanged;
            }

            List<FilterRule> newRules = new List<FilterRule>();

            foreach (FilterRule rule in filterRules.Rules)
            {
                if (rule != null && rule.ObjectType == FilterObjectTypeEnum.FilterObjectType.Table)
                {
                    FilterRule newDimensionRule = new FilterRule(rule) { ObjectType = FilterObjectTypeEnum.FilterObjectType.MultidimensionDimension };
                    bool dimensionRulesExists = filterRules.Rules.Any(x => x.Name == newDimensionRule.Name && x.Schema == newDimensionRule.Schema && x.ObjectType == newDimensionRule.ObjectType && x.RuleType == newDimensionRule.RuleType);

                    FilterRule newCubeRule = new FilterRule(rule) { ObjectType = FilterObjectTypeEnum.FilterObjectType.MultidimensionCube };
                    bool cubeRulesExists = filterRules.Rules.Any(x => x.Name == newCubeRule.Name && x.Schema == newCubeRule.Schema && x.ObjectType == newCubeRule.ObjectType && x.RuleType == newCubeRule.RuleType);

                    if (!dimensionRulesExists)
                    {
                        newRules.Add(newDimensionRule);
                        isChanged = true;
                    }
                    if (!cubeRulesExists)
                    {
                        newRules.Add(newCubeRule);
                        isChanged = true;
                    }
                }
            }

            filterRules.Rules = filterRules.Rules.Concat(newRules).ToList();

            return isChanged;
        }

        /// <summary>
        /// Expands include rules that name a schema into schema-sourced include rules, one per
        /// matching repository schema and object type, appending them to the command's rules.
        /// </summary>
        public static bool UpdateSchemaFilter(Xml.Import command, string generatedInVersion)
        {
            bool isChanged = false;
            if (command == null)
            {
                return isChanged;
            }

            // Null when the version string is missing or cannot be read as major.minor.build.
            var generatedVersion = GetImportFileGeneratedVersion(generatedInVersion);

            // update if command is generated in version lower than 24.2.0
            if (generatedVersion != null && generatedVersion.IsGreaterOrEqualThan(new RepositoryVersion(24, 2, 0)))
            {
                // A null version does not return here, so commands without a readable version are
                // treated as old and updated; "24.1.9" proceeds, while "24.2.0" or "25.0.1"
                // returns false.
                return isChanged;
            }

            // The comparison with true makes a null FilterRules or Rules count as having no schema
            // include rule.
            if (command.FilterRules?.Rules?.Any(x => x.RuleType == FilterRuleType.Include && !string.IsNullOrWhiteSpace(x.Schema)) != true)
            {
                return isChanged;
            }

            // Collects the distinct schema names of all repository tables, procedures and reports;
            // this repository query runs only after the cheaper checks above have passed.
            var schemas = StaticData.UnitOfWork.Table.Query().Select(x => x.Schema)
                .Distinct()
                .Union(StaticData.UnitOfWork.Procedure.Query().Select(x => x.Schema).Distinct())
                .Union(StaticData.UnitOfWork.Report.Query().Select(x => x.Schema).Distinct())
                .Distinct()
                .ToList();
            
            // ToList takes a snapshot, so rules appended below are not iterated here even though
            // they are also schema include rules.
            var schemaIncludeRules = command.FilterRules.Rules.Where(x => x.RuleType == FilterRuleType.Include && !string.IsNullOrWhiteSpace(x.Schema)).ToList();

            // With no schemas in the repository there is nothing to expand.
            if (!schemas.Any() || schemaIncludeRules == null || !schemaIncludeRules.Any())
            {
                return isChanged;
            }

            foreach (var schemaIncludeRule in schemaIncludeRules)
            {
                // Each repository schema is wrapped in a temporary FilterRule only to obtain its
                // PreparedSchema, so both sides are compared in the same prepared form.
                var matchingSchemas = schemas.Where(schema => FilterRulesCollection.IsMatching(new FilterRule { Schema = schema }.PreparedSchema, schemaIncludeRule.PreparedSchema)).ToList();

                foreach (var matchingSchema in matchingSchemas)
                {
                    // Duplicates are keyed on source, schema and object type only; rules added
                    // earlier in this loop are already in Rules, so a schema matched by two
                    // include rules of the same object type is added once.
                    bool ruleAlreadyExists = command.FilterRules.Rules.Any(x => x.RuleSource == FilterRuleSource.Schema && x.Schema == matchingSchema && x.ObjectType == schemaIncludeRule.ObjectType);
                    if (!ruleAlreadyExists)
                    {
                        // The generated rule has an empty name and takes its object type from the
                        // include rule it was expanded from.
                        FilterRule newRule = new FilterRule()
                        {
                            Name = string.Empty,
                            ObjectType = schemaIncludeRule.ObjectType,
                            RuleSource = FilterRuleSource.Schema,
                            RuleType = FilterRuleType.Include,
                            Schema =  matchingSchema
                        };
                        command.FilterRules ??= new FilterRulesCollection();
                        command.FilterRules.Rules ??= new List<FilterRule>();
                        command.FilterRules.Rules.Add(newRule);
                        isChanged = true;
                    }
                }
            }

            return isChanged;
        }

        private static RepositoryVersion GetImportFileGeneratedVersion(string generatedInVersion)
        {
            if (string.IsNullOrWhiteSpace(generatedInVersion))
            {
                return null;
            }

            try
            {
                var versionParts = generatedInVersion.Split('.');
                if (versionParts.Length < 3 || !int.TryParse(versionParts[0], out var major) || !int.TryParse(versionParts[1], out var minor) || !int.TryParse(versionParts[2], out var build))
                {
                    return null;
                }

                return new RepositoryVersion(major, minor, build);
            }
            catch
            {
                // Any exception raised while splitting, parsing or constructing the version also
                // yields null, which the caller treats as an old command.
                return null;
            }
        }
    }
}
