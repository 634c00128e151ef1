using System.Drawing;

namespace Brivitro.App.Enums
{
    /// <summary>
    /// Cardinality of a relation, from the primary key side to the foreign key side: zero or one
    /// row on the key side to one row, or to many rows, on the other.
    /// </summary>
    public static class CardinalityTypeEnum
    {
        public enum CardinalityType
        {
            ZeroOneToOne,
            ZeroOneToMany
        }

        /// <summary>
        /// The code stored for the cardinality; null for none.
        /// </summary>
        public static string TypeToString(CardinalityType? type)
        {
            switch (type)
            {
                case CardinalityType.ZeroOneToOne:
                    return "ZERO_ONE_TO_ONE";
                case CardinalityType.ZeroOneToMany:
                    return "ZERO_ONE_TO_MANY";
                default:
                    return null;
            }
        }

        public static CardinalityType? StringToType(string code)
        {
            switch (code?.ToUpperInvariant())
            {
                case "ZERO_ONE_TO_ONE":
                    return CardinalityType.ZeroOneToOne;
                case "ZERO_ONE_TO_MANY":
                    return CardinalityType.ZeroOneToMany;
                default:
                    return null;
            }
        }

        public static string TypeToStringForDisplay(CardinalityType? type)
        {
            switch (type)
            {
                case CardinalityType.ZeroOneToOne:
                    return "Zero or one to one";
                case CardinalityType.ZeroOneToMany:
                    return "Zero or one to many";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The identifier used as the value of a cardinality in lists: the notation of its two ends.
        /// </summary>
        public static string TypeToId(CardinalityType? type)
        {
            switch (type)
            {
                case CardinalityType.ZeroOneToOne:
                    return "0..1:1";
                case CardinalityType.ZeroOneToMany:
                    return "0..1:*";
                default:
                    return null;
            }
        }

        public static Image TypeToImage(CardinalityType? type)
        {
            switch (type)
            {
                case CardinalityType.ZeroOneToOne:
                    return Brivitro.Resources.Resources.relation_1x_1x_16;
                case CardinalityType.ZeroOneToMany:
                    return Brivitro.Resources.Resources.relation_1x_mx_16;
                default:
                    return null;
            }
        }
    }
}
