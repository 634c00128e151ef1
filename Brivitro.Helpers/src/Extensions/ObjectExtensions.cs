using System;

namespace Brivitro.Helpers.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// returns whether string is not null, blank "", or just whitespace
        /// </summary>
        /// <param name="textObj"></param>
        /// <returns>returns TRUE if not empty</returns>
        public static bool IsFieldNotEmpty(this object textObj)
        {
            // A null object converts to an empty string, so null and whitespace-only values both
            // count as empty.
            string text = Convert.ToString(textObj);
            return text != null && !String.IsNullOrEmpty(text.Trim());
        }

        /// <summary>
        /// Converts a value read from a database to T: null and DBNull give default(T), a value that
        /// already is T is returned as it is, enums are converted from their name or number, other
        /// values are changed to T (or to the underlying type of a nullable T).
        /// </summary>
        public static T ConvertValue<T>(this object value)
        {
            if (value == null || value is DBNull)
                return default;
            if (value is T typedValue)
                return typedValue;

            Type targetType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (targetType.IsEnum)
            {
                if (value is string enumName)
                    return (T)Enum.Parse(targetType, enumName, true);
                return (T)Enum.ToObject(targetType, value);
            }
            if (targetType == typeof(Guid))
                return (T)(object)(value is byte[] bytes ? new Guid(bytes) : Guid.Parse(value.ToString()));
            if (targetType == typeof(string))
                return (T)(object)Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

            return (T)Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
