/*
 * Evaluates a small set of pipeline expression functions (concat, toLower and utcNow) inside a
 * string and passes any other @-expression to RunEnvironment.GetExpressionValue. Evaluate finds
 * the first known call, and ExtractArguments splits its argument list with SplitArguments. Each
 * argument is resolved as a quoted literal, as a nested call evaluated recursively, or as a
 * runtime value. ExecuteFunction then replaces the whole expression with the function's result,
 * and the loop repeats until no known call remains. Function names match regardless of case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse {
    public static class AzureExpressionInterpreter {

        /// <summary>
        /// Entries are lower-case, and both lookups lower-case the detected name before checking
        /// it.
        /// </summary>
        private static readonly HashSet<string> knownFunctions = new HashSet<string>
        {
            "concat",
            "tolower",
            "utcnow"
        };

        /// <summary>
        /// Finds the first word followed by '(' anywhere in the string. argumentsRegex greedily
        /// takes everything from the first '(' to a ')' that ends the string, and
        /// isFunctionCallRegex requires the call to start at the very beginning of an argument.
        /// </summary>
        private static readonly Regex functionNameRegex = new Regex(@"(\w+)\(", RegexOptions.Compiled);
        private static readonly Regex argumentsRegex = new Regex(@"\((.*)\)$", RegexOptions.Compiled);
        private static readonly Regex isFunctionCallRegex = new Regex(@"^(\w+)\(", RegexOptions.Compiled);

        public static string Evaluate( string expression, RunEnvironment runEnvironment) {
            if (string.IsNullOrEmpty( expression ))
                return expression;

            while ( true )
            {
                var functionName = DetectFunctionName( expression );
                // Only the first "word(" is checked, so for "@pipeline().x" this is null and the
                // whole string goes to GetExpressionValue.
                if ( functionName == null )
                    return expression.StartsWith( '@' ) ? runEnvironment.GetExpressionValue( expression ) : expression;

                var arguments = ExtractArguments( expression, runEnvironment );
                // The result replaces the whole expression, including any text around the call.
                // The loop stops once the result holds no known call, for example utcNow's
                // bracketed format.
                expression    = ExecuteFunction( functionName, arguments, expression );
            }
        }

        private static string DetectFunctionName(string expression) {
            if (string.IsNullOrEmpty(expression))
                return null;

            var match        = functionNameRegex.Match( expression );
            var functionName = match.Success ? match.Groups[ 1 ].Value : null;

            return functionName != null && knownFunctions.Contains( functionName.ToLower() ) ? functionName : null;
        }

        private static List<object> ExtractArguments(string expression, RunEnvironment runEnvironment) {
            if (string.IsNullOrEmpty(expression))
                return new List<object>();

            var arguments   = new List<object>();
            var match       = argumentsRegex.Match( expression );
            if ( match.Success )
            {
                var argsString = match.Groups[ 1 ].Value;
                var splitArgs  = SplitArguments( argsString );

                // Trim strips every leading and trailing quote. Any other bare argument is
                // resolved as "@" + arg.
                foreach ( var arg in splitArgs )
                    if ( arg.StartsWith( "'" ) && arg.EndsWith( "'" ) )
                        arguments.Add( arg.Trim( '\'' ) );
                    else if ( IsFunctionCall( arg ) )
                        arguments.Add( Evaluate( arg, runEnvironment ) );
                    else
                        arguments.Add( runEnvironment.GetExpressionValue( "@" + arg ) );
            }

            return arguments;
        }

        private static bool IsFunctionCall(string arg) {
            if (string.IsNullOrEmpty(arg))
                return false;

            var match = isFunctionCallRegex.Match( arg );

            return match.Success && knownFunctions.Contains( match.Groups[ 1 ].Value.ToLower() );
        }

        private static List<string> SplitArguments(string argsString)
        {
            if (string.IsNullOrEmpty(argsString))
                return new List<string>();

            var args           = new List<string>();
            var currentArg     = new StringBuilder();
            int openParentheses = 0;

            // Commas split arguments only at parenthesis depth zero, so nested calls stay whole.
            // Quotes are not tracked, so a comma inside a quoted literal still splits it.
            foreach ( char c in argsString )
            {
                if ( c == '(' ) openParentheses++;
                else if ( c == ')' ) openParentheses--;

                if ( c == ',' && openParentheses == 0 )
                {
                    args.Add( currentArg.ToString().Trim() );
                    currentArg.Clear();
                }
                else
                {
                    currentArg.Append( c );
                }
            }

            // An empty segment after a final comma is not added.
            if ( currentArg.Length > 0 ) args.Add( currentArg.ToString().Trim() );


            return args;
        }

        private static string ExecuteFunction(string functionName, List<object> arguments, string originalExpression) {
            if (string.IsNullOrEmpty(functionName))
                return originalExpression;

            return functionName.ToLower() switch
            {
                "concat" => ConcatenateArguments( arguments ),
                "tolower" => arguments.Count > 0 ? arguments[ 0 ]?.ToString()?.ToLower() : string.Empty,
                "utcnow" => GetUtcNow( arguments ),
                _ => originalExpression
            };
        }

        private static string ConcatenateArguments(List<object> arguments) {
            if (arguments == null)
                return string.Empty;

            var sb = new StringBuilder();
            // Append(object) writes nothing for a null argument.
            foreach (var arg in arguments)
                sb.Append(arg);
            return sb.ToString();
        }

        private static string GetUtcNow(List<object> arguments) {
            if (arguments == null) return ConvertDateFormatToRegexPattern();
            if (arguments.Count <= 0) return ConvertDateFormatToRegexPattern();

            return ConvertDateFormatToRegexPattern( arguments[ 0 ]?.ToString() );
        }

        /// <summary>
        /// Wraps the format in square brackets and defaults to yyyy-MM-dd, so utcNow('yyyyMMdd')
        /// gives "[yyyyMMdd]" and utcNow() gives "[yyyy-MM-dd]".
        /// </summary>
        private static string ConvertDateFormatToRegexPattern(string format = "") {
            if (string.IsNullOrEmpty(format))
                format = "yyyy-MM-dd";

            return $"[{format}]";
        }
    }
}
