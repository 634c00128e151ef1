/*
 * Builds once the fixed names field1 to field100 (MAX_CF_NUMBER); field0 is not among them, and
 * the backing array cannot grow.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Consts;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldNames
    {
        public static IList<string> AllCustomFieldNames { get { return allCustomFieldNames; } }

        private static readonly IList<string> allCustomFieldNames = Enumerable.Range(1, CustomFieldsConsts.MAX_CF_NUMBER).Select(x => $"field{x}").ToArray();
    }
}
