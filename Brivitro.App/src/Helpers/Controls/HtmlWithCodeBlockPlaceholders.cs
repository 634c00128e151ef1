/*
 * Rewrites an HTML string so that each marked code block is replaced by a unique placeholder
 * token, and records each block's HTML-decoded text and optional language. FindInHtml does all the
 * work in one pass over the regex matches. It copies the text between blocks unchanged and appends
 * a placeholder for each block. TextWithPlaceholders holds the rewritten string, and Placeholders
 * holds the blocks in the order they appear.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.Controls
{
    public class HtmlWithCodeBlockPlaceholders
    {
        public HtmlWithCodeBlockPlaceholders(string originalHtml)
        {
            OriginalHtml = originalHtml;
            Placeholders = new List<CodeBlockPlaceholder>();
        }

        private const string CONTENT_GROUP_NAME = "content";

        public string OriginalHtml { get; }
        public ICollection<CodeBlockPlaceholder> Placeholders { get; }
        public string TextWithPlaceholders { get; private set; }

        public static HtmlWithCodeBlockPlaceholders FindInHtml(string html)
        {
            var result = new HtmlWithCodeBlockPlaceholders(html);

            // Null or empty input yields no placeholders, and TextWithPlaceholders is set to the
            // input itself.
            if (string.IsNullOrEmpty(html))
            {
                result.TextWithPlaceholders = html;
                return result;
            }

            // Singleline lets a block span newlines, and the lazy group stops at the first end
            // marker. The lookahead skips a start marker that is directly followed by another
            // start marker, so for START START x END the match begins at the second marker and the
            // first one is copied through as text.
            string pattern = "(<#BRIVITRO_CODE_BLOCK_START#>)(?!<#BRIVITRO_CODE_BLOCK_START#>)(?'content'.*?)(<#BRIVITRO_CODE_BLOCK_END#>)";
            var matches = Regex.Matches(html, pattern, RegexOptions.Singleline);
            var newHtmlStringBuilder = new StringBuilder();
            int lastIndex = 0;
            int number = 0;

            for (int i = 0; i < matches.Count; i++)
            {
                var match = matches[i];

                // Copies the text between the previous match and this one unchanged.
                newHtmlStringBuilder.Append(html.Substring(lastIndex, match.Index - lastIndex));

                // Numbers whose token already occurs in the input are skipped, so a token never
                // collides with existing text. For example, if html contains PLACEHOLDER_0, the
                // first block gets PLACEHOLDER_1. The test is a substring check, so PLACEHOLDER_1
                // is also skipped when PLACEHOLDER_12 is present.
                while (html.Contains("BRIVITRO_CODE_BLOCK_PLACEHOLDER_" + number.ToString()))
                    number++;
                string placeholder = "BRIVITRO_CODE_BLOCK_PLACEHOLDER_" + number.ToString();
                number++;

                string content = match.Groups[CONTENT_GROUP_NAME].Value;
                // A language tag is recognised only at the very start of the block content. Its
                // value is kept, and Replace then strips every occurrence of the full tag text
                // from the content.
                var languageMatches = Regex.Matches(content, @"^<#BRIVITRO_CODE_BLOCK_LANGUAGE=(.*?)#>", RegexOptions.Singleline);
                string language = null;
                if (languageMatches.Count > 0)
                {
                    language = languageMatches[0].Groups[1].Value;
                    content = content.Replace(languageMatches[0].Groups[0].Value, string.Empty);
                }

                // PlainText is HTML-decoded, so entities such as &lt; become the characters they
                // encode.
                result.Placeholders.Add(new CodeBlockPlaceholder()
                {
                    PlaceholderString = placeholder,
                    PlainText = WebUtility.HtmlDecode(content),
                    Language = language
                });
                newHtmlStringBuilder.Append(placeholder);

                // The next copy starts just past the end marker.
                lastIndex = match.Index + match.Length;
            }
            // Appends any text that follows the last block.
            if (lastIndex < html.Length)
            {
                newHtmlStringBuilder.Append(html.Substring(lastIndex, html.Length - lastIndex));
            }
            result.TextWithPlaceholders = newHtmlStringBuilder.ToString();
            return result;
        }
    }
}
