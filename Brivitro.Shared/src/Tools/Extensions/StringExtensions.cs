namespace Brivitro.Shared.Tools.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text with its first character in upper case ("tables" gives "Tables"); null and
        /// empty text are returned unchanged.
        /// </summary>
        public static string FirstLetterToUpper(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            return char.ToUpper(text[0]) + text.Substring(1);
        }
    }
}
