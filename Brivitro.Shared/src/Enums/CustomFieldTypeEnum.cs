/*
 * Defines the custom field value types and the predicates that group them. Conversion to and from
 * stored codes and display text is handed to EnumCodes. The group predicates build on each other:
 * tag types are a subset of multi-list types, multi-list types feed the OR-search test, and closed
 * plus open definition types together make up definition types. Every predicate takes a nullable
 * type and returns false for null, because a type pattern never matches a null nullable value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Value types of custom fields; stored as an upper-case code.
    /// </summary>
    public static class CustomFieldTypeEnum
    {
        public enum CustomFieldType
        {
            Boolean,
            CheckboxYellowGreenRed,
            Choice,
            ColorWithName,
            Date,
            DateTime,
            Definition,
            Numeric,
            RichText,
            StringDomainList,
            StringDomainLookup,
            StringDomainMultiListLookup,
            StringDomainTag,
            TagList,
            Tags,
            Text,
            TextMultiLine,
            User
        }

        /// <summary>
        /// Null maps to null without reaching EnumCodes, so a missing type is stored as no code at
        /// all.
        /// </summary>
        public static string TypeToString(CustomFieldType? type)
        {
            return type.HasValue ? EnumCodes.ToCode(type.Value) : null;
        }

        /// <summary>
        /// The input goes to EnumCodes.FromCode unchecked, so what a null, empty or unknown code
        /// yields is decided there.
        /// </summary>
        public static CustomFieldType? StringToType(string type)
        {
            return EnumCodes.FromCode<CustomFieldType>(type);
        }

        public static string TypeToDisplayString(CustomFieldType? type)
        {
            return type.HasValue ? EnumCodes.ToDisplay(type.Value) : null;
        }

        /// <summary>
        /// Example: StringDomainTag is a tag type, so it is also multi-list, OR-searched, open and
        /// a definition type, but it is not closed.
        /// </summary>
        public static bool IsTagType(CustomFieldType? type)
            => type is CustomFieldType.Tags or CustomFieldType.TagList or CustomFieldType.StringDomainTag;

        /// <summary>
        /// StringDomainMultiListLookup is the only multi-list type that is not a tag type; it is
        /// also closed, so it falls into both groups.
        /// </summary>
        public static bool IsMultiListType(CustomFieldType? type)
            => type is CustomFieldType.StringDomainMultiListLookup || IsTagType(type);

        /// <summary>
        /// Types whose values are searched with OR between the chosen values (lists and tags).
        /// </summary>
        public static bool IsOrSearchType(CustomFieldType? type)
            => IsMultiListType(type) || type is CustomFieldType.Choice or CustomFieldType.StringDomainList or CustomFieldType.StringDomainLookup;

        /// <summary>
        /// Closed definition: the value must be one of the defined values.
        /// </summary>
        public static bool IsClosedDefinitionType(CustomFieldType? type)
            => type is CustomFieldType.Choice or CustomFieldType.StringDomainList or CustomFieldType.StringDomainLookup
                or CustomFieldType.StringDomainMultiListLookup;

        /// <summary>
        /// Open definition: defined values are offered but any value may be typed.
        /// </summary>
        public static bool IsOpenDefinitionType(CustomFieldType? type)
            => IsTagType(type) || type is CustomFieldType.Definition;

        public static bool IsDefinitionType(CustomFieldType? type)
            => IsClosedDefinitionType(type) || IsOpenDefinitionType(type);

        public static bool IsUserType(CustomFieldType? type) => type is CustomFieldType.User;

        /// <summary>
        /// Only Numeric counts as integer; the enum has no separate decimal type.
        /// </summary>
        public static bool IsIntegerType(CustomFieldType? type) => type is CustomFieldType.Numeric;

        public static bool IsDateType(CustomFieldType? type) => type is CustomFieldType.Date or CustomFieldType.DateTime;

        public static bool IsColorType(CustomFieldType? type) => type is CustomFieldType.ColorWithName;

        public static bool IsCheckboxType(CustomFieldType? type)
            => type is CustomFieldType.CheckboxYellowGreenRed or CustomFieldType.Boolean;
    }
}
