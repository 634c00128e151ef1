/*
 * Collects enum names or raw strings, each followed by a comma, and turns them into one bracketed,
 * comma-separated text. Instances come only from Init, are chained through AddEnumValue, and end
 * with BuildString.
 */
using System.Collections.Generic;
using System.Text;

namespace Brivitro.Helpers.EnumHelpers
{
    public class MultiEnumStringBuilder<T> where T : System.Enum
    {
        readonly StringBuilder sb;

        public bool IsEmpty => sb.Length == 0;

        public static MultiEnumStringBuilder<T> Init() => new MultiEnumStringBuilder<T>();

        readonly string separator = ",";

        private MultiEnumStringBuilder()
        {
            sb = new StringBuilder();
        }
        public MultiEnumStringBuilder<T> AddEnumValue(T enumValue)
        {
            // Appends the name Enum.GetName finds for the value within T.
            sb.Append(System.Enum.GetName(typeof(T), enumValue));
            sb.Append(separator);
            return this;
        }

        public MultiEnumStringBuilder<T> AddEnumValue(string enumValue)
        {
            sb.Append(enumValue);
            sb.Append(separator);
            return this;
        }

        /// <summary>
        /// Wraps the text in brackets after dropping the trailing comma: for values A and B, 'A,B,'
        /// becomes '[A,B]', and with nothing added the result is '[]'. It edits the buffer in
        /// place, so a second call on the same instance gives '[[A,B]'.
        /// </summary>
        public string BuildString()
        {
            sb.Insert(0, "[");
            // A length above 1 means something follows the opening bracket, and that text ends in
            // the separator.
            if (sb.Length > 1)
                sb.Remove(sb.Length - 1, 1);
            sb.Append("]");
            return sb.ToString();
        }
    }
}
