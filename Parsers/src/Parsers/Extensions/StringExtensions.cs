using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Parsers.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// True when the text holds at least one character.
    /// </summary>
    public static bool IsNotNullOrEmpty(this string input) => !string.IsNullOrEmpty(input);

    internal static (string dataType, string length) SeparateDataTypeAndLength(this string input)
    {
        // Splits a type such as "varchar(10, 2)" into the name and the text in parentheses; spaces
        // inside the parentheses make the match fail and both parts come back empty.
        var match = Regex.Match(input, @"^([\w\s]+)(?:\(([\w,]+)\))?$", RegexOptions.IgnoreCase);
        return match.Success ? (match.Groups[1].Value.TrimEnd(), match.Groups[2].Value) : (string.Empty, string.Empty);
    }

    public static string RemoveBackslashBeforeSpecial(this string id)
    {
        // Every backslash is dropped together with its escaping, so "\\x" becomes "x" and "\\\\"
        // becomes "\\".
        return !string.IsNullOrEmpty(id) ? Regex.Replace(id, @"(\\)(.)", "$2") : id;
    }

    public static string RemoveWrappedQuotes(this string id)
    {
        // Each end is trimmed separately, so an unmatched quote on only one side is removed too.
        return !string.IsNullOrEmpty(id) ? Regex.Replace(id, @"^(""|')|(""|')$", string.Empty) : id;
    }

    /// <summary>
    /// This function is removing the TSQL bracket wrapping an identifier such as [id],
    /// as well as back-ticks (`) wrapping identifiers in MYSQL.
    /// </summary>
    /// <param name="input">The input.</param>
    /// <returns>null or a string without TSQL brackets</returns>
    public static string RemoveWrapping(this string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        if (input.StartsWith("@[") || input.StartsWith("["))
        {
            if (input.EndsWith("]"))
            {   
                // Removes every "[" in the string, not just the leading one, while TrimEnd removes
                // all trailing "]"; an "@[" prefix keeps its "@".
                input = input.Replace("[", string.Empty);
                return input.TrimEnd(']');
            }
        }

        if (input.StartsWith("@"))
        {
            // The "@" prefix is kept while quotes or back-ticks around the rest are stripped.
            return "@" + input.Substring(1).Trim('\'', '"', '`');
        }
        
        if (input.StartsWith("."))
        {
            return input.Substring(1).Trim('\'', '"', '`');
        }

        return input.Trim('\'', '"', '`');
    }

    public static string RemoveColons(this string input)
    {
        if (input == null) {
            return string.Empty;
        }
        
        return input.Trim(':');
    }

    /// <summary>
    /// This function removes a char string array from a string.
    /// </summary>
    /// <param name="str">The string the chars should be removed from.</param>
    /// <param name="chars">The char array, that should be removed from the string.</param>
    /// <returns>A string, that has all the chars removed, that where requested.</returns>
    public static string RemoveChars(this string str, params string[] chars)
    {
        foreach (var ch in chars)
        {
            str = str.Replace(ch, string.Empty);
        }

        return str;
    }
    
    public static string RemoveComments(this string str)
    {
        if (string.IsNullOrEmpty(str)) {
            return str;
        }

        // Splitting on each newline character separately yields empty lines for "\r\n", which are
        // appended back as blank lines.
        var lines = str.Split(Environment.NewLine.ToCharArray());

        var builder = new StringBuilder();
        
        foreach (var line in lines) {
            // Only lines that start with a comment marker are dropped; indented comments and
            // trailing comments stay.
            if (line.StartsWith("--") || line.StartsWith("#") || line.StartsWith("//")) {
                continue;
            }
            
            builder.AppendLine(line);
        }

        // Full-line comments go first, then one block comment.
        return builder.ToString().RemoveMultilineComment();
    }

    public static string RemoveMultilineComment(this string str)
    {
        if (string.IsNullOrEmpty(str)) {
            return str;
        }
        
        var startIndex = str.IndexOf("/*", StringComparison.Ordinal);
        var endIndex = str.IndexOf("*/", StringComparison.Ordinal);
        
        return startIndex == -1 || endIndex < startIndex
            ? str 
            : str.Remove(startIndex, endIndex + 2 - startIndex);
    }
}
