/*
 * Converts the kinds of lookup value edits to and from their member names.
 */
using System;

namespace Brivitro.App.Tools.Lookups
{
    public class LookupValueEditTypeEnum
    {
        public enum LookupValueEditType
        {
            ADD_MANUAL,
            ADD_FROM_REVIEW,
            REMOVE,
            CHANGE_STATUS,
            EDIT_FIELD
        }

        /// <summary>
        /// TypeToString and StringToType round-trip each defined member, so EDIT_FIELD becomes
        /// "EDIT_FIELD" and converts back to EDIT_FIELD.
        /// </summary>
        public static string TypeToString(LookupValueEditType lookupValueEditType)
        {
            return lookupValueEditType switch
            {
                LookupValueEditType.ADD_MANUAL => nameof(LookupValueEditType.ADD_MANUAL),
                LookupValueEditType.ADD_FROM_REVIEW => nameof(LookupValueEditType.ADD_FROM_REVIEW),
                LookupValueEditType.REMOVE => nameof(LookupValueEditType.REMOVE),
                LookupValueEditType.CHANGE_STATUS => nameof(LookupValueEditType.CHANGE_STATUS),
                LookupValueEditType.EDIT_FIELD => nameof(LookupValueEditType.EDIT_FIELD),
                _ => throw new ArgumentException(lookupValueEditType.ToString())
            };
        }

        /// <summary>
        /// Matching is case-sensitive, so "remove" throws ArgumentException while "REMOVE" returns
        /// REMOVE.
        /// </summary>
        public static LookupValueEditType StringToType(string type)
        {
            if (!Enum.TryParse(type, out LookupValueEditType result))
            {
                throw new ArgumentException(type);
            }

            return result;
        }
    }
}
