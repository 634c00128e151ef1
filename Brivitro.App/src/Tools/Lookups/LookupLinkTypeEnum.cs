/*
 * Converts lookup link types to and from their member names and throws ArgumentException for
 * anything that does not convert.
 */
using System;

namespace Brivitro.App.Tools.Lookups
{
    public class LookupLinkTypeEnum
    {
        public enum LookupLinkType
        {
            EMPTY,
            FROM_COLUMN_VALUES
        }

        public static string TypeToString(LookupLinkType lookupLinkType)
        {
            return lookupLinkType switch
            {
                LookupLinkType.EMPTY => nameof(LookupLinkType.EMPTY),
                LookupLinkType.FROM_COLUMN_VALUES => nameof(LookupLinkType.FROM_COLUMN_VALUES),
                _ => throw new ArgumentException(lookupLinkType.ToString())
            };
        }

        /// <summary>
        /// Numeric strings also parse, and Enum.TryParse does not check the range. So "5" gives an
        /// undefined value, which TypeToString then rejects.
        /// </summary>
        public static LookupLinkType StringToType(string type)
        {
            if (!Enum.TryParse(type, out LookupLinkType result))
            {
                throw new ArgumentException(type);
            }

            return result;
        }
    }
}
