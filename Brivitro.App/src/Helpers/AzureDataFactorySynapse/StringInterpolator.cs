/*
 * Replaces each @{key} with the value of the first parameter whose NameWithPrefix is @key, so
 * @{env}/in with @env = prod gives prod/in. Unmatched keys, null values or a null list leave the
 * text as written, and null or empty input gives an empty string.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse
{
    public static class StringInterpolator
    {
        private static readonly Regex interpolationRegex = new(@"\@\{(.*?)\}", RegexOptions.Compiled);

        public static string ReplaceInterpolations(string input, List<Parameter> parameters)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            return interpolationRegex.Replace(input, match =>
            {
                string key = match.Groups[1].Value;
                string value = parameters?.FirstOrDefault(x => x.NameWithPrefix == "@" + key)?.Value;
                return value ?? match.Value;
            });
        }
    }
}
