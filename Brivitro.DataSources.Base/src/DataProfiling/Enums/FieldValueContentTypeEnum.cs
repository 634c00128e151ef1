/*
 * Maps the four field value content categories to and from fixed text labels. GetEnumValue and
 * GetValue invert each other for the four labels, and both return null for anything else.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Enums
{
    public static class FieldValueContentTypeEnum
    {
        public enum FieldValueContentType
        {
            Null = 0,
            Empty = 1,
            Distinct = 2,
            NonDistinct = 3
        };
        
        /// <summary>
        /// Matching is exact and case-sensitive: "NULL" gives Null, but "null", "NON_DISTINCT" or a
        /// null string fall to default and give null.
        /// </summary>
        public static FieldValueContentType? GetEnumValue(string value)
        {
            switch(value)
            {
                case "NULL":
                    return FieldValueContentType.Null;
                case "EMPTY":
                    return FieldValueContentType.Empty;
                case "DISTINCT":
                    return FieldValueContentType.Distinct;
                // This label holds a space, not an underscore, and GetValue must return the same
                // text for the round trip to hold.
                case "NON DISTINCT":
                    return FieldValueContentType.NonDistinct;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A null argument, or an undefined value such as (FieldValueContentType)7, reaches default
        /// and returns null.
        /// </summary>
        public static string GetValue(FieldValueContentType? enumValue)
        {
            switch (enumValue)
            {
                case FieldValueContentType.Null:
                    return "NULL";
                case FieldValueContentType.Empty:
                    return "EMPTY";
                case FieldValueContentType.Distinct:
                    return "DISTINCT";
                case FieldValueContentType.NonDistinct:
                    return "NON DISTINCT";
                default:
                    return null;
            }
        }
    }
}
