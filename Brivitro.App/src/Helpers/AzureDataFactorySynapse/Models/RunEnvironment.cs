/*
 * Collects the parameters of a pipeline run and substitutes their values into expression strings.
 * The constructors build the list in one of three ways: from pipeline parameters bound to run
 * arguments plus global parameters, from a parent environment extended with child parameters, or
 * from a plain list under a placeholder run id. GetExpressionValue looks parameters up by their
 * prefixed name. The static List methods turn activity output JSON into Parameter lists.
 */
using Microsoft.Azure.Management.DataFactory.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models
{
    public class RunEnvironment
    {
        private const string TMP_RUN_ID = "TMP";
        public string RunId { get; set; }
        public List<Parameter> Parameters { get; private set; } = new List<Parameter>();
        public List<ActivityRun> ActivityRuns { get; private set; } = new List<ActivityRun>();

        public RunEnvironment(
            string runId,
            IEnumerable<Parameter> parameters,
            IEnumerable<Argument> arguments,
            IEnumerable<Parameter> globalParameters = null,
            IEnumerable<ActivityRun> activityRuns = null
        )
        {
            RunId = runId;

            // Pipeline parameters are added only when arguments are also given. Globals are
            // appended after them, so an exact-name lookup finds a pipeline parameter before a
            // global with the same prefixed name.
            if (parameters != null && arguments != null)
                Parameters.AddRange(parameters.Select(x => new Parameter(x, arguments)).ToList());

            if (globalParameters != null)
                Parameters.AddRange(globalParameters);

            if (activityRuns != null)
            {
                ActivityRuns = activityRuns.ToList();
            }
        }
        /// <summary>
        /// Inherits the parent's run id and parameters, then builds each new parameter with the
        /// list that already holds the parent's ones. With a null parent or null parameters, the
        /// list stays empty.
        /// </summary>
        public RunEnvironment(RunEnvironment runEnvironment, IEnumerable<Parameter> parameters)
        {
            if (runEnvironment != null)
                RunId = runEnvironment.RunId;

            if (parameters != null)
                if (runEnvironment?.Parameters != null)
                {
                    Parameters.AddRange(runEnvironment.Parameters);
                    Parameters.AddRange(parameters.Select(x => new Parameter(x, Parameters)));
                }
        }
        public RunEnvironment(IEnumerable<Parameter> parameters)
        {
            // Used when there is no real run; the given list replaces the default empty one.
            RunId = TMP_RUN_ID;

            if (parameters != null)
                Parameters = parameters.ToList();
        }

        public string GetExpressionValue(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return expression;

            // An exact match of the whole expression returns the parameter's value unchanged.
            var value = Parameters.FirstOrDefault(x => x.NameWithPrefix != null && x.NameWithPrefix.Equals(expression))?.Value;
            if (value != null)
                return value;

            // Otherwise each token is matched and replaced: "@name", "@name()" with at most one
            // ".field", or any "@{...}" block. Example: "in/@{pipeline().parameters.dir}/f", with
            // a parameter whose NameWithPrefix is "@pipeline().parameters.dir" and whose value is
            // "raw", becomes "in/raw/f". Lookup is exact and ordinal, but replacement ignores case
            // and replaces every occurrence. Tokens without a match stay as written.
            foreach (Match match in Regex.Matches(expression, @"@\w+(\(\))?(\.\w+)?|@\{[^}]+\}"))
            {
                string parameterToFind = match.Value;
                if (parameterToFind.StartsWith("@{"))
                {
                    parameterToFind = RemoveBraces(parameterToFind);
                }
                value = Parameters.FirstOrDefault(x => x.NameWithPrefix != null && x.NameWithPrefix.Equals(parameterToFind))?.Value;
                if (value != null)
                    expression = expression.Replace(match.Value, value, StringComparison.InvariantCultureIgnoreCase);
            }

            return expression;
        }

        private static string RemoveBraces(string input)
        {
            string pattern = @"@\{(.*?)\}"; 
            string replacement = "@$1"; 

            return System.Text.RegularExpressions.Regex.Replace(input, pattern, replacement);
        }

        /// <summary>
        /// Expects a JObject whose "value" is an array; anything else returns an empty list.
        /// </summary>
        public static List<Tuple<int, List<Parameter>>> ListOutputPropertiesForItems(string activityName, object json)
        {
            List<Tuple<int, List<Parameter>>> output = new List<Tuple<int, List<Parameter>>>();

            if (!(json is JObject jsonObject))
                return output;

            if (!jsonObject.ContainsKey("value"))
                return output;

            if (!(jsonObject["value"] is JArray valueArray))
                return output;

            int counter = 1;

            // An element that is not an object, such as a string or a number, adds no parameters.
            foreach (JToken item in valueArray)
            {
                // Items are numbered from 1 in array order, and every item gets an entry, so the
                // number matches the item's position. Each non-null property becomes a parameter
                // under the "@item()." prefix.
                Tuple<int, List<Parameter>> tuple = new Tuple<int, List<Parameter>>(counter, new List<Parameter>());

                foreach (JProperty property in (item as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                {
                    if (property.Value != null)
                    {
                        tuple.Item2.Add(new Parameter(activityName, "@item().", property.Name, property.Value.ToString()));
                    }
                }
                output.Add(tuple);
                counter++;
            }

            return output;
        }

        /// <summary>
        /// Reads only the "pipelineReturnValue" object; a blank activity name or any other shape
        /// returns an empty list.
        /// </summary>
        public static List<Parameter> ListReturnValues(string activityName, object json)
        {
            List<Parameter> output = new List<Parameter>();

            if (string.IsNullOrWhiteSpace(activityName) || !(json is JObject jsonObject))
                return output;

            if (jsonObject.TryGetValue("pipelineReturnValue", out JToken pipelineReturnValue) && pipelineReturnValue != null)
            {
                if (pipelineReturnValue is JObject pipelineReturnValueObject)
                {
                    foreach (JProperty property in pipelineReturnValueObject.Properties())
                    {
                        if (property.Value != null)
                        {
                            // For activity "Run" the prefix is
                            // "@activity('Run').output.pipelineReturnValue.".
                            Parameter p = new(activityName, $"@activity('{activityName}').output.pipelineReturnValue.", property.Name, property.Value.ToString());
                            output.Add(p);
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// Unlike ListOutputPropertiesForItems, this expects the JSON array as text. Text the
        /// reader rejects returns an empty list, and items are numbered the same way, from 1.
        /// </summary>
        public static List<Tuple<int, List<Parameter>>> ListOutputProperties(string activityName, object json)
        {
            if (json == null)
            {
                return new List<Tuple<int, List<Parameter>>>();
            }

            List<Tuple<int, List<Parameter>>> output = new List<Tuple<int, List<Parameter>>>();

            JArray jsonArray;
            try
            {
                jsonArray = JArray.Parse(json as string);
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                return output;
            }

            int counter = 1;

            foreach (JToken item in jsonArray)
            {
                Tuple<int, List<Parameter>> tuple = new Tuple<int, List<Parameter>>(counter, new List<Parameter>());

                foreach (JProperty property in (item as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                {
                    if (property.Value != null)
                    {
                        tuple.Item2.Add(new Parameter(activityName, "@item().", property.Name, property.Value.ToString()));
                    }
                }
                output.Add(tuple);
                counter++;
            }

            return output;
        }
    }
}
