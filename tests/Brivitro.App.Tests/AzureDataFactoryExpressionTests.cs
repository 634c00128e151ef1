using System.Text.RegularExpressions;
using Brivitro.App.Helpers.AzureDataFactorySynapse;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Consts;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Xunit;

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
            var parent = new[] { new Parameter(null, ParameterPrefixes.DATASET, "folder", "SALES") };
            var child = new Parameter(null, ParameterPrefixes.DATASET, "file",
                "@concat('raw/', toLower(dataset().folder), '/', utcNow('yyyyMMdd'), '.csv')");

            var path = new Parameter(child, parent).Value;
            var pattern = DateRegexGenerator.GenerateDateRegexFromPattern(path);

            Assert.Equal("raw/sales/[yyyyMMdd].csv", path);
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

            Assert.Equal("orders", AzureExpressionInterpreter.Evaluate("@pipeline().parameters.table", environment));
            Assert.Equal("sales.orders", AzureExpressionInterpreter.Evaluate(
                "@{pipeline().parameters.schema}.@{pipeline().parameters.table}", environment));
            Assert.Equal("@{pipeline().parameters.missing}.orders", AzureExpressionInterpreter.Evaluate(
                "@{pipeline().parameters.missing}.orders", environment));
        }
    }
}
