/*
 * Checks FiltersHelper.IsObjectFilteredOut against include and exclude rules whose schema and name
 * patterns use % as a wildcard, with and without a schema argument.
 */
using System.Collections.Generic;
using Brivitro.Import.ImportFilter;
using Xunit;

namespace Brivitro.Import.Tests
{
    public class ImportFilterTests
    {
        /// <summary>
        /// Includes dbo objects whose name starts with sales and excludes names starting with
        /// sales_tmp in any schema, so for sales_tmp objects the exclude wins over the include.
        /// </summary>
        private static readonly List<FilterRule> rules = new List<FilterRule>
        {
            new FilterRule { RuleType = FilterRuleType.Include, Schema = "dbo", Name = "sales%" },
            new FilterRule { RuleType = FilterRuleType.Exclude, Schema = "%", Name = "sales_tmp%" }
        };

        [Fact]
        public void ObjectsAreKeptByIncludeRulesUnlessExcluded()
        {
            // Sales_Orders matches sales% despite the capital S, so the patterns match without
            // regard to case.
            Assert.False(FiltersHelper.IsObjectFilteredOut("dbo", "Sales_Orders", rules));
            Assert.True(FiltersHelper.IsObjectFilteredOut("dbo", "sales_tmp_2024", rules));
            Assert.True(FiltersHelper.IsObjectFilteredOut("dbo", "customers", rules));
            // The schema must match as well: hr is not dbo, so no include rule keeps the object
            // and it is filtered out.
            Assert.True(FiltersHelper.IsObjectFilteredOut("hr", "sales_people", rules));
        }

        [Fact]
        public void WithoutIncludeRulesEverythingNotExcludedIsKept()
        {
            var excludeOnly = new List<FilterRule> { new FilterRule { RuleType = FilterRuleType.Exclude, Name = "tmp_%" } };

            // With only an exclude rule, the overload without a schema keeps everything the rule
            // does not match; TMP_1 matches tmp_% regardless of case.
            Assert.False(FiltersHelper.IsObjectFilteredOut("orders", excludeOnly));
            Assert.True(FiltersHelper.IsObjectFilteredOut("TMP_1", excludeOnly));
        }
    }
}
