using System.Linq;
using Brivitro.App.Data.SsasMultidimensional.Model;
using Brivitro.App.Data.SsasMultidimensional.Processors;
using Microsoft.AnalysisServices;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The columns of an Analysis Services multidimensional cube as the import reads them from the cube's objects.
    /// </summary>
    public class SsasMultidimensionalImportTests
    {
        [Fact]
        public void CalculatedMembersOfTheCubeScript_KeepTheirFoldersAndMeasureGroups()
        {
            var cube = new Cube { Name = "Sales", Parent = new Database { Name = "Shop" } };
            var script = cube.MdxScripts.Add(new MdxScript());
            // A format string with a part for negative values, and a name with an apostrophe.
            script.Commands.Add(new Command
            {
                Text = "CALCULATE;\n"
                    + "CREATE MEMBER CURRENTCUBE.[Measures].[Margin] AS [Measures].[Sales Amount] - [Measures].[Cost], FORMAT_STRING = \"#,##0.00;(#,##0.00)\", DISPLAY_FOLDER = 'Profit', ASSOCIATED_MEASURE_GROUP = 'Sales';\n"
                    + "CREATE MEMBER CURRENTCUBE.[Measures].[Buyers] AS [Customer].[Customer's Name].Count, DISPLAY_FOLDER = 'People', ASSOCIATED_MEASURE_GROUP = 'Sales';\n"
                    + "CREATE MEMBER CURRENTCUBE.[Measures].[Average Sale] AS [Measures].[Sales Amount] / [Measures].[Buyers], ASSOCIATED_MEASURE_GROUP = 'Sales';"
            });

            var calculations = CubesColumnsProcessor.GetCubesColumns(new[] { cube }).OfType<CalculatedMeasure>();

            Assert.Equal(new[] { ("[Profit].[Measures].[Margin]", "Sales"), ("[People].[Measures].[Buyers]", "Sales"), ("[Measures].[Average Sale]", "Sales") },
                calculations.Select(x => (x.Name, x.AssociatedMeasureGroup)));
        }
    }
}
