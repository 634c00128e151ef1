using Brivitro.Import.DatabaseProvider;
using Brivitro.Import.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.ImportFilter
{
    /// <summary>
    /// The import filter of a source: include and exclude rules per object type, turned into SQL
    /// conditions for the queries that read the source. An object of a type is read when it
    /// matches one of the type's include rules (or the type has none) and none of its exclude
    /// rules. Patterns are compared upper-cased, as FiltersHelper does.
    /// </summary>
    public class FilterRulesCollection
    {
        private static readonly Dictionary<FilterObjectTypeEnum.FilterObjectType, string> sqlTypeNames = new()
        {
            { FilterObjectTypeEnum.FilterObjectType.Table, "TABLE" },
            { FilterObjectTypeEnum.FilterObjectType.View, "VIEW" },
            { FilterObjectTypeEnum.FilterObjectType.MaterializedView, "MATERIALIZED VIEW" },
            { FilterObjectTypeEnum.FilterObjectType.StoredProcedure, "PROCEDURE" },
            { FilterObjectTypeEnum.FilterObjectType.Function, "FUNCTION" },
            { FilterObjectTypeEnum.FilterObjectType.Package, "PACKAGE" },
            { FilterObjectTypeEnum.FilterObjectType.Sequence, "SEQUENCE" }
        };

        public List<FilterRule> Rules { get; set; } = new List<FilterRule>();

        /// <summary>
        /// The rules as stored with a documentation:
        /// &lt;Filter&gt;&lt;Rule ObjectType="Table" RuleType="Include" RuleSource="User" Schema="dbo" Name="%"/&gt;&lt;/Filter&gt;.
        /// </summary>
        public string GetRulesXml()
        {
            var root = new System.Xml.Linq.XElement("Filter",
                (Rules ?? new List<FilterRule>()).Where(rule => rule != null).Select(rule => new System.Xml.Linq.XElement("Rule",
                    new System.Xml.Linq.XAttribute("ObjectType", rule.ObjectType),
                    new System.Xml.Linq.XAttribute("RuleType", rule.RuleType),
                    new System.Xml.Linq.XAttribute("RuleSource", rule.RuleSource),
                    new System.Xml.Linq.XAttribute("Schema", rule.Schema ?? string.Empty),
                    new System.Xml.Linq.XAttribute("Name", rule.Name ?? string.Empty))));
            return root.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Replaces the rules with those of a filter written by <see cref="GetRulesXml"/>. An empty
        /// text leaves no rules; rules with an unknown object or rule type are skipped.
        /// </summary>
        public void SetRulesFromXml(string xml)
        {
            Rules = new List<FilterRule>();
            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }
            foreach (var element in System.Xml.Linq.XElement.Parse(xml).Elements("Rule"))
            {
                if (!System.Enum.TryParse((string)element.Attribute("ObjectType"), true, out FilterObjectTypeEnum.FilterObjectType objectType)
                    || !System.Enum.TryParse((string)element.Attribute("RuleType"), true, out FilterRuleType ruleType))
                {
                    continue;
                }
                System.Enum.TryParse((string)element.Attribute("RuleSource"), true, out FilterRuleSource ruleSource);
                Rules.Add(new FilterRule
                {
                    ObjectType = objectType,
                    RuleType = ruleType,
                    RuleSource = ruleSource,
                    Schema = (string)element.Attribute("Schema"),
                    Name = (string)element.Attribute("Name")
                });
            }
        }

        /// <summary>
        /// Whether a value matches a prepared (upper-cased) pattern, with SQL LIKE wildcards:
        /// "_" one character, "%" any run. A null value is compared as empty text.
        /// </summary>
        public static bool IsMatching(string value, string preparedPattern)
        {
            return FiltersHelper.Like(value ?? string.Empty, preparedPattern ?? "%");
        }

        /// <summary>
        /// Rules of the type; for All, every rule.
        /// </summary>
        public IEnumerable<FilterRule> GetRulesByObjectType(FilterObjectTypeEnum.FilterObjectType objectType)
        {
            return (Rules ?? new List<FilterRule>())
                .Where(rule => rule != null && (objectType == FilterObjectTypeEnum.FilterObjectType.All || rule.ObjectType == objectType));
        }

        /// <summary>
        /// The object types that have an include rule, in the order of their first rule.
        /// </summary>
        public IEnumerable<FilterObjectTypeEnum.FilterObjectType> GetIncludedTypes(SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            return (Rules ?? new List<FilterRule>())
                .Where(rule => rule != null && rule.RuleType == FilterRuleType.Include)
                .Select(rule => rule.ObjectType)
                .Distinct();
        }

        public string GetFilterString(FilterObjectTypeEnum.FilterObjectType objectType, string schemaColumn, string nameColumn)
        {
            return GetFilterString(null, null, objectType, schemaColumn, nameColumn);
        }

        /// <summary>
        /// The condition for objects of the type in the given columns, with the restriction to the
        /// selected objects when one is given (on the name column). It starts with the connector
        /// ("AND", "OR") when one is given, so it can follow a fixed condition; without a connector
        /// it is a parenthesised condition. When nothing restricts the objects the result is empty.
        /// A null schema column leaves the schema patterns out.
        /// </summary>
        public string GetFilterString(string connector, Restrictions restrictions, FilterObjectTypeEnum.FilterObjectType objectType,
            string schemaColumn, string nameColumn)
        {
            var conditions = new List<string>();
            string rulesCondition = GetRulesCondition(objectType, schemaColumn, nameColumn);
            if (!string.IsNullOrEmpty(rulesCondition))
            {
                conditions.Add(rulesCondition);
            }

            if (restrictions != null && nameColumn != null)
            {
                if (restrictions.Type == RestrictionType.In)
                {
                    // No selected object: nothing is read.
                    conditions.Add(string.IsNullOrEmpty(restrictions.Restriction) ? "1 = 0" : $"{nameColumn} IN ({restrictions.Restriction})");
                }
                else if (!string.IsNullOrEmpty(restrictions.Restriction))
                {
                    conditions.Add($"{nameColumn} NOT IN ({restrictions.Restriction})");
                }
            }

            if (conditions.Count == 0)
            {
                return string.Empty;
            }

            string condition = "(" + string.Join(" AND ", conditions) + ")";
            return string.IsNullOrEmpty(connector) ? condition : $" {connector} {condition}";
        }

        /// <summary>
        /// The condition for one end of a dependency whose type is given by an SQL expression: for
        /// each type that has rules, objects of that type must pass its rules; objects of other
        /// types are not restricted. otherTypeExpression is the type of the other end, which this
        /// end's rules do not depend on. Empty when no rule applies.
        /// </summary>
        public string GetFilterStringForDependencies(string schemaColumn, string nameColumn, string typeExpression, string otherTypeExpression)
        {
            var typesWithRules = sqlTypeNames
                .Where(type => !string.IsNullOrEmpty(GetRulesCondition(type.Key, schemaColumn, nameColumn)))
                .ToList();
            if (typesWithRules.Count == 0)
            {
                return string.Empty;
            }

            var branches = typesWithRules
                .Select(type => $"({typeExpression} = '{type.Value}' AND {GetRulesCondition(type.Key, schemaColumn, nameColumn)})")
                .ToList();
            var ruledTypes = string.Join(", ", typesWithRules.Select(type => $"'{type.Value}'").Distinct());
            branches.Add($"{typeExpression} NOT IN ({ruledTypes})");
            return "(" + string.Join(" OR ", branches) + ")";
        }

        /// <summary>
        /// Joins the filters of the two ends of a relation: the first is built without a connector,
        /// the second with "OR", so the result keeps a relation when either end passes. It starts
        /// with the connector; empty when both filters are empty.
        /// </summary>
        public static string CombineRelationsFilter(string firstFilter, string secondFilter, string connector)
        {
            string first = firstFilter?.Trim() ?? string.Empty;
            string second = secondFilter?.Trim() ?? string.Empty;
            if (first.Length == 0 && second.Length == 0)
            {
                return string.Empty;
            }
            if (first.Length == 0)
            {
                second = StripLeadingConnector(second);
                return $" {connector} {second}";
            }
            return $" {connector} ({first} {second})";
        }

        /// <summary>
        /// Joins the filters of the referencing and the referenced end of a dependency with AND,
        /// after the fixed conditions of the query; empty when both are empty.
        /// </summary>
        public static string CombineDependenciesFilter(string referencingFilter, string referencedFilter)
        {
            var filters = new[] { referencingFilter, referencedFilter }.Where(filter => !string.IsNullOrWhiteSpace(filter)).ToList();
            return filters.Count == 0 ? string.Empty : " AND " + string.Join(" AND ", filters);
        }

        private string GetRulesCondition(FilterObjectTypeEnum.FilterObjectType objectType, string schemaColumn, string nameColumn)
        {
            var rules = GetRulesByObjectType(objectType).ToList();
            var conditions = new List<string>();

            var includeRules = rules.Where(rule => rule.RuleType == FilterRuleType.Include).Select(rule => GetRuleCondition(rule, schemaColumn, nameColumn)).ToList();
            // An include rule that matches everything makes the include part empty.
            if (includeRules.Count > 0 && !includeRules.Contains(null))
            {
                conditions.Add("(" + string.Join(" OR ", includeRules) + ")");
            }

            foreach (var excludeRule in rules.Where(rule => rule.RuleType == FilterRuleType.Exclude))
            {
                // An exclude rule that matches everything leaves nothing.
                conditions.Add(GetRuleCondition(excludeRule, schemaColumn, nameColumn) is string condition ? $"NOT {condition}" : "1 = 0");
            }

            return conditions.Count == 0 ? string.Empty : string.Join(" AND ", conditions);
        }

        /// <summary>
        /// The LIKE conditions of one rule; null when the rule matches every object.
        /// </summary>
        private static string GetRuleCondition(FilterRule rule, string schemaColumn, string nameColumn)
        {
            var parts = new List<string>();
            if (schemaColumn != null && rule.PreparedSchema != "%")
            {
                parts.Add($"UPPER({schemaColumn}) LIKE '{rule.PreparedSchema.Replace("'", "''")}'");
            }
            if (nameColumn != null && rule.PreparedName != "%")
            {
                parts.Add($"UPPER({nameColumn}) LIKE '{rule.PreparedName.Replace("'", "''")}'");
            }
            return parts.Count == 0 ? null : "(" + string.Join(" AND ", parts) + ")";
        }

        private static string StripLeadingConnector(string filter)
        {
            foreach (string connector in new[] { "AND ", "OR " })
            {
                if (filter.StartsWith(connector, System.StringComparison.OrdinalIgnoreCase))
                {
                    return filter.Substring(connector.Length).TrimStart();
                }
            }
            return filter;
        }
    }
}
