using Brivitro.Shared.Enums;

namespace Brivitro.Import.ImportFilter
{
    /// <summary>
    /// One import filter rule: objects of ObjectType whose schema and name match the patterns are
    /// kept (Include) or dropped (Exclude). Patterns use SQL LIKE wildcards ("%" any run, "_" one
    /// character); an empty pattern matches everything.
    /// </summary>
    public class FilterRule
    {
        public FilterRule()
        {
        }

        /// <summary>
        /// A copy of another rule.
        /// </summary>
        public FilterRule(FilterRule rule)
        {
            ObjectType = rule.ObjectType;
            RuleType = rule.RuleType;
            RuleSource = rule.RuleSource;
            Schema = rule.Schema;
            Name = rule.Name;
        }

        public FilterObjectTypeEnum.FilterObjectType ObjectType { get; set; }

        public FilterRuleType RuleType { get; set; }

        public FilterRuleSource RuleSource { get; set; }

        public string Schema { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The name pattern upper-cased for matching; "%" when no pattern is given.
        /// </summary>
        public string PreparedName => Prepare(Name);

        /// <summary>
        /// The schema pattern upper-cased for matching; "%" when no pattern is given.
        /// </summary>
        public string PreparedSchema => Prepare(Schema);

        private static string Prepare(string pattern)
        {
            return string.IsNullOrWhiteSpace(pattern) ? "%" : pattern.Trim().ToUpper();
        }
    }
}
