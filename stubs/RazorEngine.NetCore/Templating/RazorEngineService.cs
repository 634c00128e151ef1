// Stand-in for the RazorEngine.NetCore package: renders the substitutions of a template. "@Model.A.B"
// and "@(Model.A.B)" become the value of that property path of the model (empty for null), "@@"
// becomes "@". Parsed templates are cached under their key.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using RazorEngine.Configuration;

namespace RazorEngine.Templating
{
    public class RazorEngineService : IRazorEngineService
    {
        private static readonly Regex expression = new Regex(@"@@|@\(\s*Model((?:\.[A-Za-z_][A-Za-z0-9_]*)*)\s*\)|@Model((?:\.[A-Za-z_][A-Za-z0-9_]*)*)", RegexOptions.Compiled);

        private readonly ConcurrentDictionary<string, List<object>> cache = new ConcurrentDictionary<string, List<object>>();
        private readonly TemplateServiceConfiguration configuration;

        public RazorEngineService(TemplateServiceConfiguration configuration = null)
        {
            this.configuration = configuration ?? new TemplateServiceConfiguration();
        }

        /// <summary>
        /// The stub ignores modelType and resolves members by reflection on the model's runtime
        /// type; RazorEngine uses modelType to compile a typed template.
        /// </summary>
        public string RunCompile(string templateSource, string key, Type modelType = null, object model = null)
        {
            var parts = cache.GetOrAdd(key ?? templateSource ?? string.Empty, _ => Parse(templateSource ?? string.Empty));
            var result = new StringBuilder();
            foreach (var part in parts)
            {
                if (part is string text)
                {
                    result.Append(text);
                }
                else
                {
                    var value = Convert.ToString(Evaluate(model, (string[])part), CultureInfo.InvariantCulture) ?? string.Empty;
                    // Values are written raw unless EncodeValues is set, whereas RazorEngine
                    // HTML-encodes output by default.
                    result.Append(configuration.EncodeValues ? WebUtility.HtmlEncode(value) : value);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Splits the template into text (strings) and property paths (string arrays).
        /// </summary>
        private static List<object> Parse(string template)
        {
            var parts = new List<object>();
            int position = 0;
            foreach (Match match in expression.Matches(template))
            {
                if (match.Index > position)
                {
                    parts.Add(template.Substring(position, match.Index - position));
                }
                if (match.Value == "@@")
                {
                    parts.Add("@");
                }
                else
                {
                    var path = match.Groups[1].Success && match.Groups[1].Length > 0 ? match.Groups[1].Value : match.Groups[2].Value;
                    parts.Add(path.Split('.', StringSplitOptions.RemoveEmptyEntries));
                }
                position = match.Index + match.Length;
            }
            if (position < template.Length)
            {
                parts.Add(template.Substring(position));
            }
            return parts;
        }

        private static object Evaluate(object model, string[] path)
        {
            object current = model;
            foreach (var member in path)
            {
                if (current == null)
                {
                    return null;
                }
                var type = current.GetType();
                var property = type.GetProperty(member, BindingFlags.Public | BindingFlags.Instance);
                if (property != null)
                {
                    current = property.GetValue(current);
                    continue;
                }
                var field = type.GetField(member, BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                {
                    throw new InvalidOperationException($"The template refers to {member}, which {type.Name} does not have.");
                }
                current = field.GetValue(current);
            }
            return current;
        }
    }
}
