/*
 * Converts lookup creation types to and from their member names.
 */
using System;

namespace Brivitro.App.Tools.Lookups
{
    public class LookupCreateTypeEnum
    {
        public enum LookupCreateType
        {
            MANUAL,
            EMPTY,
            FROM_COLUMN_VALUES
        }

        /// <summary>
        /// Returns the member name. The default arm throws ArgumentException only for values
        /// outside the enum, such as a cast integer.
        /// </summary>
        public static string TypeToString(LookupCreateType lookupCreateType)
        {
            return lookupCreateType switch
            {
                LookupCreateType.MANUAL => nameof(LookupCreateType.MANUAL),
                LookupCreateType.EMPTY => nameof(LookupCreateType.EMPTY),
                LookupCreateType.FROM_COLUMN_VALUES => nameof(LookupCreateType.FROM_COLUMN_VALUES),
                _ => throw new ArgumentException(lookupCreateType.ToString())
            };
        }

        /// <summary>
        /// Enum.TryParse is case-sensitive here and also accepts numeric strings, so "1" yields
        /// EMPTY. Text that does not parse, or null, throws ArgumentException with the input as the
        /// message.
        /// </summary>
        public static LookupCreateType StringToType(string type)
        {
            if (!Enum.TryParse(type, out LookupCreateType result))
            {
                throw new ArgumentException(type);
            }

            return result;
        }
    }
}
