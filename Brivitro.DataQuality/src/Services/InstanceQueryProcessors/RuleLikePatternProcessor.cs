/*
 * Turns a rule's LIKE pattern into a condition that holds for values not matching it. The pattern
 * is used either as a NOT LIKE test on the given object or, when it already mentions the column
 * variable, as a negated raw condition.
 */
using System;
using System.Linq;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors
{
    public sealed class RuleLikePatternProcessor : IRuleLikePatternProcessor
    {
        public string Process(string objectName, string likePattern)
        {
            if (likePattern.Contains(VariablesHelpers.ColumnNameVariableFormatted,
                                     StringComparison.OrdinalIgnoreCase) == false)
            {
                // For example, abc% on col gives col NOT LIKE N'abc%' COLLATE Latin1_General_BIN,
                // which is a case-sensitive binary comparison.
                return $"{objectName} NOT LIKE N'{likePattern.Replace("'", "''")}' COLLATE Latin1_General_BIN";
            }
            else
            {
                return $"NOT ( {likePattern} )";
            }
        }
    }
}
