/*
 * Swaps a placeholder string in text for a code block's content, either as plain text or as HTML
 * wrapped in start, optional language and end markers. PlaceholderString, PlainText and Language
 * are set by the caller before either Replace method runs, and both methods read them on every
 * call.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.Controls;

public class CodeBlockPlaceholder
{
    private const string P_AND_SPAN_REGEX = "(<[pP][^>]*>)?(<[sS][pP][aA][nN][^>]*>)?\\s*";
    public string PlaceholderString { get; set; }
    public string PlainText { get; set; }
    public string Language { get; set; }

    public string ReplacePlaceholderWithHtmlText(string htmlText)
    {
        // A null htmlText returns null; otherwise every occurrence is replaced, and the wrapped
        // text is built once per call even when no occurrence exists. An empty or null
        // PlaceholderString makes string.Replace throw.
        return htmlText?.Replace(PlaceholderString, GetReplacingText());
    }

    private string GetPlaceholderOutside(string htmlText)
    {
        string pattern = P_AND_SPAN_REGEX + "(" + PlaceholderString + ")";
        MatchCollection matches = Regex.Matches(htmlText, pattern);
        if (matches.Count > 0)
        {
            StringBuilder stringBuilder = new();
            int currentIndex = 0;
            foreach (Match match in matches)
            {
                if (match.Success && match.Groups.Count == 4)
                {
                    stringBuilder.Append(htmlText[currentIndex..match.Index]);
                    currentIndex = match.Index;
                    currentIndex = AddGroup(stringBuilder, currentIndex, match.Groups[3]);
                    currentIndex = AddGroup(stringBuilder, currentIndex, match.Groups[1]);
                    currentIndex = AddGroup(stringBuilder, currentIndex, match.Groups[2]);
                }
            }

            stringBuilder.Append(htmlText[currentIndex..]);
            htmlText = stringBuilder.ToString();
        }

        return htmlText;
    }

    private static int AddGroup(StringBuilder builder, int index, Group group)
    {
        builder.Append(group);
        index += group.Value.Length;
        return index;
    }

    public string ReplacePlaceholderWithPlainText(string text)
    {
        // Inserts PlainText as is, with no markers and no HTML encoding; null text returns null.
        return text?.Replace(PlaceholderString, PlainText);
    }

    /// <summary>
    /// The code is HTML-encoded between the start and end tags. Example: PlainText "a&lt;b" with
    /// Language "sql" gives
    /// "&lt;#BRIVITRO_CODE_BLOCK_START#&gt;&lt;#BRIVITRO_CODE_BLOCK_LANGUAGE=sql#&gt;a&amp;lt;b&lt;#BRIVITRO_CODE_BLOCK_END#&gt;".
    /// </summary>
    private string GetReplacingText()
    {
        return "<#BRIVITRO_CODE_BLOCK_START#>" + GetLanguageTag() +
               WebUtility.HtmlEncode(PlainText) + "<#BRIVITRO_CODE_BLOCK_END#>";
    }

    private string GetLanguageTag()
    {
        // Without a language the markers run straight from the start tag to the encoded code.
        // Language itself is inserted without encoding.
        if (string.IsNullOrEmpty(Language))
        {
            return string.Empty;
        }

        return "<#BRIVITRO_CODE_BLOCK_LANGUAGE=" + Language + "#>";
    }
}
