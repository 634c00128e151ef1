/*
 * Builds the names "field1" through "field100" once into a fixed-size array; Add or Remove through
 * the IList throws NotSupportedException.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Data.Base.Tools
{
    public static class Settings
    {
        public static IList<string> AllCustomFieldNames { get { return allCustomFieldNames; } }

        private static readonly IList<string> allCustomFieldNames = Enumerable.Range(1, 100).Select(x => $"field{x}").ToArray();
    }
}
