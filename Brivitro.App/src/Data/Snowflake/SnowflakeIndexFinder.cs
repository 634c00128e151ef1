using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Brivitro.App.Data.Snowflake.Models;

namespace Brivitro.App.Data.Snowflake
{
    /// <summary>
    /// Reads names out of Snowflake SQL text without being misled by quoted text or comments:
    /// object names, the target of a pipe's COPY INTO and the stage it loads from.
    /// </summary>
    public static class SnowflakeIndexFinder
    {
        private static readonly Regex CopyInto = new Regex(@"\bCOPY\s+INTO\s+", RegexOptions.IgnoreCase);
        private static readonly Regex FromStage = new Regex(@"\bFROM\s*(?:\(\s*SELECT\b.*?\bFROM\s*)?@", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// The index and length of the first match of the pattern that is outside quoted text
        /// ('...', "...", $$...$$) and comments (--, //, /* */); (-1, 0) when there is none.
        /// </summary>
        public static (int Index, int Length) FindUncommentedAndUnquotedRegexIndex(string text, Regex regex)
        {
            if (string.IsNullOrEmpty(text))
            {
                return (-1, 0);
            }

            var masked = Mask(text);
            var match = regex.Match(masked);
            return match.Success ? (match.Index, match.Length) : (-1, 0);
        }

        /// <summary>
        /// Splits a name (database.schema.object, schema.object or object; parts may be
        /// double-quoted, a leading @ of a stage is dropped) at the dots outside quotes. With
        /// toUpper, unquoted parts are turned to upper case, as Snowflake stores them.
        /// </summary>
        public static FullyQualifiedObjectName GetObjectNames(string name, bool toUpper)
        {
            var parts = SplitName(name?.Trim().TrimStart('@'), toUpper);
            return parts.Count switch
            {
                0 => new FullyQualifiedObjectName(null, null, null),
                1 => new FullyQualifiedObjectName(null, null, parts[0]),
                2 => new FullyQualifiedObjectName(null, parts[0], parts[1]),
                _ => new FullyQualifiedObjectName(parts[parts.Count - 3], parts[parts.Count - 2], parts[parts.Count - 1])
            };
        }

        /// <summary>
        /// The table a pipe loads (the name after COPY INTO in its definition).
        /// </summary>
        public static FullyQualifiedObjectName GetTargetObjectNamesForPipelineInsertion(string definition)
        {
            var (index, length) = FindUncommentedAndUnquotedRegexIndex(definition, CopyInto);
            return index < 0 ? new FullyQualifiedObjectName(null, null, null) : GetObjectNames(ReadName(definition, index + length), false);
        }

        /// <summary>
        /// The stage a pipe loads from (the name after FROM @ in its definition, also inside a
        /// FROM (SELECT ... FROM @stage) transformation).
        /// </summary>
        public static FullyQualifiedObjectName GetStageNamesForPipeline(string definition)
        {
            var (index, length) = FindUncommentedAndUnquotedRegexIndex(definition, FromStage);
            return index < 0 ? new FullyQualifiedObjectName(null, null, null) : GetObjectNames(ReadName(definition, index + length), false);
        }

        /// <summary>
        /// The name that starts at the index: identifiers, dots and quoted parts, up to the first
        /// other character (space, parenthesis, slash ...).
        /// </summary>
        private static string ReadName(string text, int start)
        {
            var name = new StringBuilder();
            bool quoted = false;
            for (int i = start; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        name.Append("\"\"");
                        i++;
                        continue;
                    }
                    quoted = !quoted;
                    name.Append(c);
                    continue;
                }

                if (!quoted && !(char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '.'))
                {
                    break;
                }

                name.Append(c);
            }

            return name.ToString();
        }

        private static List<string> SplitName(string name, bool toUpper)
        {
            var parts = new List<string>();
            if (string.IsNullOrEmpty(name))
            {
                return parts;
            }

            var part = new StringBuilder();
            bool quoted = false, wasQuoted = false;
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '"')
                {
                    if (quoted && i + 1 < name.Length && name[i + 1] == '"')
                    {
                        part.Append('"');
                        i++;
                        continue;
                    }
                    quoted = !quoted;
                    wasQuoted = true;
                    continue;
                }

                if (c == '.' && !quoted)
                {
                    parts.Add(Finish(part, wasQuoted, toUpper));
                    part.Clear();
                    wasQuoted = false;
                    continue;
                }

                part.Append(c);
            }

            parts.Add(Finish(part, wasQuoted, toUpper));
            return parts;
        }

        private static string Finish(StringBuilder part, bool wasQuoted, bool toUpper)
        {
            var text = part.ToString();
            return toUpper && !wasQuoted ? text.ToUpperInvariant() : text;
        }

        /// <summary>
        /// The text with quoted parts and comments replaced by spaces, so indexes stay the same.
        /// </summary>
        private static string Mask(string text)
        {
            var masked = new StringBuilder(text);
            int i = 0;
            while (i < text.Length)
            {
                int end;
                if (text[i] == '\'' || text[i] == '"')
                {
                    char quote = text[i];
                    end = i + 1;
                    while (end < text.Length && !(text[end] == quote && (end + 1 >= text.Length || text[end + 1] != quote)))
                    {
                        end += text[end] == quote ? 2 : (text[end] == '\\' && quote == '\'' ? 2 : 1);
                    }
                }
                else if (i + 1 < text.Length && text[i] == '$' && text[i + 1] == '$')
                {
                    var close = text.IndexOf("$$", i + 2, System.StringComparison.Ordinal);
                    end = close < 0 ? text.Length - 1 : close + 1;
                }
                else if (i + 1 < text.Length && ((text[i] == '-' && text[i + 1] == '-') || (text[i] == '/' && text[i + 1] == '/')))
                {
                    var close = text.IndexOf('\n', i);
                    end = close < 0 ? text.Length - 1 : close - 1;
                }
                else if (i + 1 < text.Length && text[i] == '/' && text[i + 1] == '*')
                {
                    var close = text.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    end = close < 0 ? text.Length - 1 : close + 1;
                }
                else
                {
                    i++;
                    continue;
                }

                end = System.Math.Min(end, text.Length - 1);
                for (int j = i; j <= end; j++)
                {
                    masked[j] = ' ';
                }
                i = end + 1;
            }

            return masked.ToString();
        }
    }
}
