/*
 * Extracts calculated members from an MDX calculation script. Each CREATE MEMBER statement becomes
 * a CalculatedMeasure with its name and expression, plus its associated measure group and display
 * folder when present. A second helper strips a leading CURRENTCUBE. qualifier from member names.
 */
using System;
using System.Text.RegularExpressions;
using Brivitro.App.Data.SsasMultidimensional.Model;

namespace Brivitro.App.Data.SsasMultidimensional.Helpers
{
    public static class SsasMultidimensionalRegexHelper
    {
        #region Regex Patterns

       /// <summary>
       /// The lazy Expression group runs to the first semicolon after AS that is outside a quoted
       /// string or a bracketed name. That means trailing
       /// properties such as DISPLAY_FOLDER end up inside Expression, which is why the property
       /// patterns below search the expression.
       /// </summary>
       static readonly Regex commandScriptPattern = new Regex(@"(?is)CREATE\s+MEMBER\s+(?<Name>.+?)\s+AS\s+(?<Expression>(?>'[^']*'|""[^""]*""|\[[^\]]*\]|[^;])+?)\s*;", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Both property patterns capture the text between single quotes, and only the first
        /// occurrence in an expression is used.
        /// </summary>
        static readonly Regex associatedMeasureGroupPattern = new Regex(@"ASSOCIATED_MEASURE_GROUP\s*=\s*'([^']*)'", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        static readonly Regex displayFolderPattern = new Regex(@"DISPLAY_FOLDER\s*=\s*'([^']*)'", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Anchored at the start, so only a leading prefix is removed:
        /// "CURRENTCUBE.[Measures].[Margin]" becomes "[Measures].[Margin]", while
        /// "[Measures].[Margin]" stays unchanged.
        /// </summary>
        static readonly Regex currentCubePrefixPattern = new Regex(@"^(?i)CURRENTCUBE\.", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        #endregion

        #region Public Methods


        public static ParsedText ParseCommandScript(string script)
        {

            // Blank input returns null, whereas a non-blank script with no CREATE MEMBER statement
            // returns an empty ParsedText.
            if (string.IsNullOrWhiteSpace(script))
            {
                return null;
            }

            var result = new ParsedText();

            var matches = commandScriptPattern.Matches(script);

            foreach (Match match in matches)
            {
                var nameGroup = match.Groups["Name"];
                var expressionGroup = match.Groups["Expression"];

                // The name keeps any CURRENTCUBE. qualifier; RemoveCurrentCubePrefixRegex can
                // strip it.
                string name = nameGroup.Value.Trim();
                string expression = expressionGroup.Value.Trim();

                var calculation = new CalculatedMeasure
                {
                    Name = name,
                    Expression = expression
                };

                // For example, "CREATE MEMBER CURRENTCUBE.[Measures].[Margin] AS
                // [Measures].[Sales]-[Measures].[Cost], ASSOCIATED_MEASURE_GROUP = 'Sales';" gives
                // the Name "CURRENTCUBE.[Measures].[Margin]", an Expression that still ends with
                // the property text, and the AssociatedMeasureGroup "Sales".
                var associatedMeasureGroupMatch = associatedMeasureGroupPattern.Match(expression);
                if (associatedMeasureGroupMatch.Success)
                {
                    calculation.AssociatedMeasureGroup = associatedMeasureGroupMatch.Groups[1].Value;
                }

                var displayFolderMatch = displayFolderPattern.Match(expression);
                if (displayFolderMatch.Success)
                {
                    calculation.DisplayFolder = displayFolderMatch.Groups[1].Value;
                }

                result.Calculations.Add(calculation);
            }

            return result;
        }

        public static string RemoveCurrentCubePrefixRegex(string measureName)
        {
            // Null or blank names return an empty string, not null.
            if (string.IsNullOrWhiteSpace(measureName))
            {
                return string.Empty;
            }
            return currentCubePrefixPattern.Replace(measureName, string.Empty);
        }

        #endregion
    }
}
