/*
 * Combines the type and subtype of QuickSight input or output columns into one type string.
 */
using Amazon.QuickSight.Model;
using System;

namespace Brivitro.AmazonQuickSightConnector.Helpers
{
    public static class QuickSightColumnDataTypeHelper
    {
        public static string GetType(OutputColumn outputColumn)
        {
            return GetType(outputColumn.Type?.Value, outputColumn.SubType?.Value);
        }
        public static string GetType(InputColumn inputColumn)
        {
            return GetType(inputColumn.Type?.Value, inputColumn.SubType?.Value);
        }

        /// <summary>
        /// Type "DECIMAL" with no subtype returns "DECIMAL", and with subtype "FIXED" returns
        /// "DECIMAL.FIXED". A subtype with no type gives ".FIXED", and neither gives an empty
        /// string.
        /// </summary>
        private static string GetType(string type, string subType)
        {
            if (!string.IsNullOrEmpty(type) && string.IsNullOrEmpty(subType))
            {
                return type;
            }
            if (!string.IsNullOrEmpty(type) || !string.IsNullOrEmpty(subType))
            {
                return $"{type}.{subType}";
            }
            return string.Empty;
        }
    }
}
