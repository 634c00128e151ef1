/*
 * Tests how the Azure Data Factory helpers resolve dynamic content. A dataset Parameter is
 * resolved against its parent's parameters, and DateRegexGenerator turns a date placeholder into a
 * pattern. AzureExpressionInterpreter.Evaluate resolves expressions against a RunEnvironment.
 * Pipeline flattens nested activities into names prefixed with their container, and it gives each
 * run of a sequential ForEach its own numbered run id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Brivitro.App.Helpers.AzureDataFactorySynapse;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Consts;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Newtonsoft.Json.Linq;
using Xunit;
using Adf = Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The Azure Data Factory import resolves a pipeline's dynamic content (parameters, concat, toLower, utcNow) to find
    /// the files and tables its activities read.
    /// </summary>
    public class AzureDataFactoryExpressionTests
    {
        [Fact]
        public void ParameterExpression_WithNestedCalls_ResolvesToAFilePatternThatMatchesDatedFiles()
        {
            // The parent dataset supplies folder = "SALES", which the child's expression refers to
            // through dataset().folder.
            var parent = new[] { new Parameter(null, ParameterPrefixes.DATASET, "folder", "SALES") };
            var child = new Parameter(null, ParameterPrefixes.DATASET, "file",
                "@concat('raw/', toLower(dataset().folder), '/', utcNow('yyyyMMdd'), '.csv')");

            // Traced through: dataset().folder gives "SALES" and toLower turns it into "sales".
            // utcNow('yyyyMMdd') is kept as the placeholder "[yyyyMMdd]" rather than today's date,
            // so the concatenation gives "raw/sales/[yyyyMMdd].csv" whatever the clock says.
            var path = new Parameter(child, parent).Value;
            // The pattern is built from the resolved path. The assertions wrap it in ^ and $, so
            // it must match whole file names only.
            var pattern = DateRegexGenerator.GenerateDateRegexFromPattern(path);

            Assert.Equal("raw/sales/[yyyyMMdd].csv", path);
            // "20261214" fills the eight-character date slot, while "latest" does not fit it.
            Assert.Matches("^" + pattern + "$", "raw/sales/20261214.csv");
            Assert.DoesNotMatch("^" + pattern + "$", "raw/sales/latest.csv");
        }

        [Fact]
        public void RunVariables_AreResolvedInTheBracedForm_AndUnknownOnesAreKept()
        {
            var environment = new RunEnvironment(new[]
            {
                new Parameter(null, ParameterPrefixes.PIPELINE, "schema", "sales"),
                new Parameter(null, ParameterPrefixes.PIPELINE, "table", "orders"),
            });

            // The plain "@" form evaluates the whole string as one expression.
            Assert.Equal("orders", AzureExpressionInterpreter.Evaluate("@pipeline().parameters.table", environment));
            // In the braced form, each @{...} is replaced in place and the literal "." between the
            // two is kept, giving "sales.orders".
            Assert.Equal("sales.orders", AzureExpressionInterpreter.Evaluate(
                "@{pipeline().parameters.schema}.@{pipeline().parameters.table}", environment));
            // A parameter the environment lacks leaves its braced text untouched instead of
            // becoming empty.
            Assert.Equal("@{pipeline().parameters.missing}.orders", AzureExpressionInterpreter.Evaluate(
                "@{pipeline().parameters.missing}.orders", environment));
        }

        [Fact]
        public void ToLower_WithoutArguments_GivesAnEmptyTextInsteadOfLoopingForever()
        {
            // The evaluation runs on its own task and the test waits at most ten seconds, so a
            // hang fails the test instead of blocking the whole run.
            var evaluation = Task.Run(() => AzureExpressionInterpreter.Evaluate("@toLower()", new RunEnvironment(new Parameter[0])));

            Assert.True(evaluation.Wait(TimeSpan.FromSeconds(10)), "the evaluation did not end");
            Assert.Equal(string.Empty, evaluation.Result);
        }

        [Fact]
        public void Pipeline_ListsTheCasesOfASwitchWithoutDefault_AndTheTrueBranchOfAnIfWithoutFalseBranch()
        {
            var resource = new Adf.PipelineResource
            {
                Name = "Load",
                Activities = new List<Adf.Activity>
                {
                    new Adf.SwitchActivity
                    {
                        Name = "Route",
                        Cases = new List<Adf.SwitchCase> { new Adf.SwitchCase { Value = "eu", Activities = new List<Adf.Activity> { Copy("CopyEu") } } }
                    },
                    new Adf.IfConditionActivity { Name = "Check", IfTrueActivities = new List<Adf.Activity> { Copy("CopyChecked") } }
                }
            };

            // The datasets, data flows, runs and parameters are all empty, so only the activity
            // tree shapes the result.
            var pipeline = new Pipeline(resource, new List<Dataset>(), new List<DataFlow>(), new List<PipelineRun>(), new List<Parameter>(), 5);

            // Each activity nested in a switch case or an if branch is listed as
            // "[container].name", in the order of the containers.
            Assert.Equal(new[] { "[Route].CopyEu", "[Check].CopyChecked" }, pipeline.Activities.Select(activity => activity.Name));
        }

        [Fact]
        public void SequentialLoops_RunOncePerItem_OfAnArrayOfNames_AndOfTheLookupTheyName()
        {
            // "tables" is declared with the type Array, and the run supplies its value as JSON
            // text.
            var resource = new Adf.PipelineResource
            {
                Name = "Load",
                Parameters = new Dictionary<string, Adf.ParameterSpecification> { ["tables"] = new Adf.ParameterSpecification { Type = "Array" } },
                Activities = new List<Adf.Activity>
                {
                    new Adf.ForEachActivity
                    {
                        Name = "EachTable", IsSequential = true,
                        Items = new Adf.Expression { Value = "@pipeline().parameters.tables" },
                        Activities = new List<Adf.Activity> { Copy("CopyTable") }
                    },
                    new Adf.ForEachActivity
                    {
                        Name = "EachRow", IsSequential = true,
                        Items = new Adf.Expression { Value = "@activity('LookupRows').output.value" },
                        Activities = new List<Adf.Activity> { Copy("CopyRow") }
                    }
                }
            };
            // The run's value for tables is a two-element JSON array, so the first loop should run
            // twice.
            var run = new Adf.PipelineRun { RunId = "run1", PipelineName = "Load", Parameters = new Dictionary<string, string> { ["tables"] = "[\"orders\",\"customers\"]" } };
            // LookupConfig is named by no loop, so its one row must not be counted. LookupRows
            // returns three rows, which the second loop iterates.
            var activityRuns = new[]
            {
                new Adf.ActivityRun { ActivityName = "LookupConfig", ActivityType = "Lookup", Output = JObject.Parse("{\"value\":[{\"env\":\"prod\"}]}") },
                new Adf.ActivityRun { ActivityName = "LookupRows", ActivityType = "Lookup", Output = JObject.Parse("{\"value\":[{\"id\":1},{\"id\":2},{\"id\":3}]}") }
            };

            // The single PipelineRun wraps the pipeline run together with its activity runs, which
            // is where the lookup outputs come from.
            var pipeline = new Pipeline(resource, new List<Dataset>(), new List<DataFlow>(), new[] { new PipelineRun(new PipelineRunWithActivityRuns(run, activityRuns)) }, new List<Parameter>(), 5);

            // Each item gives one runtime, whose run id is the pipeline run id followed by "-" and
            // the item's 1-based position: two array items give "run1-1" and "run1-2".
            Assert.Equal(new[] { "run1-1", "run1-2" }, pipeline.Activities.Single(activity => activity.Name == "[EachTable].CopyTable").ActivityRuntimes.Select(runtime => runtime.PipelineRunId));
            // The three rows of LookupRows give three runtimes. The single row of LookupConfig
            // adds none.
            Assert.Equal(new[] { "run1-1", "run1-2", "run1-3" }, pipeline.Activities.Single(activity => activity.Name == "[EachRow].CopyRow").ActivityRuntimes.Select(runtime => runtime.PipelineRunId));
        }

        /// <summary>
        /// The copy activities get empty input and output lists, because these tests look only at
        /// activity names and runtimes.
        /// </summary>
        private static Adf.CopyActivity Copy(string name)
            => new Adf.CopyActivity { Name = name, Inputs = new List<Adf.DatasetReference>(), Outputs = new List<Adf.DatasetReference>() };
    }
}
