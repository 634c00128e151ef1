/*
 * Wraps a nullable cardinality type and derives its display name, code, id and image from
 * CardinalityTypeEnum on every read. The bool constructor maps true to ZeroOneToMany and false to
 * ZeroOneToOne.
 */
using Brivitro.App.Enums;
using System;

namespace Brivitro.App.Tools
{
    public class Cardinality
    {
        public CardinalityTypeEnum.CardinalityType? Type { get; set; }
        public string DisplayName => CardinalityTypeEnum.TypeToStringForDisplay(Type);
        public string Code => CardinalityTypeEnum.TypeToString(Type);
        public string Id => CardinalityTypeEnum.TypeToId(Type);
        public System.Drawing.Image Image => CardinalityTypeEnum.TypeToImage(Type);

        public Cardinality()
        {
        }

        public Cardinality(CardinalityTypeEnum.CardinalityType? cardinalityType)
        {
            this.Type = cardinalityType;
        }

        public Cardinality(bool isPk)
        {
            this.Type = isPk ? CardinalityTypeEnum.CardinalityType.ZeroOneToMany : CardinalityTypeEnum.CardinalityType.ZeroOneToOne;
        }
    }
}
