using System;
using System.ComponentModel;

namespace Brivitro.Helpers.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the text of the value's Description attribute, or the member's name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null
                ? null
                : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));

            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
