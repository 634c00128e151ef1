/*
 * Checks that PbixParser reads a report layout into pages and visuals, with titles and the fields
 * each visual queries.
 */
using System.Linq;
using Brivitro.MicrosoftModel.PowerBiModel;
using Brivitro.MicrosoftModel.PowerBiModel.Models;
using Xunit;

namespace Brivitro.Connectors.Tests
{
    public class PowerBiLayoutTests
    {
        [Fact]
        public void ParsesPagesVisualsAndTheFieldsTheyQuery()
        {
            string visualConfig = "{\"name\":\"v1\",\"singleVisual\":{\"visualType\":\"clusteredBarChart\"," +
                "\"projections\":{\"Category\":[{\"queryRef\":\"Sales.Region\"}],\"Y\":[{\"queryRef\":\"Sum(Sales.Amount)\"}]}," +
                "\"prototypeQuery\":{\"From\":[{\"Name\":\"s\",\"Entity\":\"Sales\"}],\"Select\":[" +
                "{\"Column\":{\"Expression\":{\"SourceRef\":{\"Source\":\"s\"}},\"Property\":\"Region\"},\"Name\":\"Sales.Region\"}," +
                "{\"Aggregation\":{\"Expression\":{\"Column\":{\"Expression\":{\"SourceRef\":{\"Source\":\"s\"}},\"Property\":\"Amount\"}},\"Function\":0},\"Name\":\"Sum(Sales.Amount)\"}]}}}";
            // The layout keeps each visual container's config as a JSON string, so the visual JSON
            // is escaped with JsonConvert.ToString before it is embedded.
            string layout = "{\"sections\":[{\"name\":\"ReportSection1\",\"displayName\":\"Overview\",\"visualContainers\":[{\"config\":" +
                Newtonsoft.Json.JsonConvert.ToString(visualConfig) + "}]}]}";
            var parser = new PbixParser(new PbixReportData(layout));

            Report report = parser.GetBaseReport("r1");

            Assert.Empty(parser.PbixParsingErrors);
            var page = Assert.Single(report.Pages);
            Assert.Equal(("Overview", "ReportSection1"), (page.Title, page.InternalName));
            var visual = Assert.Single(page.Visuals);
            // The config sets no title, so the expected title is built from the aggregated Amount
            // column and the Region category.
            Assert.Equal("Sum of Amount by Region", visual.Title);
            // The prototype query maps source alias s to entity Sales, so both fields report table
            // Sales; the column inside the aggregation also counts as a field.
            Assert.Equal(new[] { ("Sales", "Region"), ("Sales", "Amount") }, visual.VisualFieldQueries.Select(field => (field.Table, field.TableProperty)));
        }
    }
}
