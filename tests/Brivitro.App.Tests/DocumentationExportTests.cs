/*
 * Two tests of the documentation export. The first builds a documentation of two tables from Moq
 * mocks: customers, with one column, and orders, whose one relation points to customers. It serves
 * them through a mocked repository to `ExportProcessor.Export` with the HTML template named
 * "Default", writing into a temporary folder. It then reads the written JSON back: `menu.json`
 * gives each table's id, and `data/objects/<id>.json` gives its description, columns and
 * relations. The second test calls `ObjectExporter.IsObjectForExport` directly on two export data
 * sets; both tests call `RegisterServices` first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Brivitro.App.DataRepository.Repositories;
using Brivitro.App.Tools.CommandLine.ExportCommand;
using Brivitro.App.Tools.Export.Universal;
using Brivitro.App.Tools.XmlExportTools.Model;
using Brivitro.App.Tools.XmlExportTools.Tools;
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The documentation export that the generator and export commands run, on a documentation made here (the
    /// repository, on SQL Server, does not run here), with the HTML template that comes with the program.
    /// </summary>
    public class DocumentationExportTests
    {
        [Fact]
        public void HtmlExport_OfADocumentation_ReadsBackItsTablesColumnsAndRelations()
        {
            // The program's object types, as its start registers them.
            BrivitroDesktopController.RegisterServices();
            // `As<IObjectWithLinkedObjects>` adds that interface to this same mock, so
            // `documentation.Object` also answers the `Tables` property set up further down.
            var documentation = new Mock<IDocumentation>();
            var documentationObjects = documentation.As<IObjectWithLinkedObjects>();
            documentation.SetupGet(x => x.Id).Returns(7);
            documentation.SetupGet(x => x.Title).Returns("Shop");
            documentation.SetupGet(x => x.Type).Returns(SharedDatabaseTypeEnum.DatabaseType.PostgreSql);
            documentation.SetupGet(x => x.CustomFields).Returns(new List<ICustomField>());
            var column = new Mock<IColumn>();
            column.SetupGet(x => x.Id).Returns(12);
            column.SetupGet(x => x.Name).Returns("email");
            column.SetupGet(x => x.DataType).Returns("text");
            column.SetupGet(x => x.Description).Returns("Where we write to them");
            column.SetupGet(x => x.CustomFields).Returns(new List<ICustomField>());
            var table = new Mock<ITable>();
            table.SetupGet(x => x.Id).Returns(11);
            table.SetupGet(x => x.Schema).Returns("public");
            table.SetupGet(x => x.Name).Returns("customers");
            table.SetupGet(x => x.Description).Returns("People who order");
            table.SetupGet(x => x.ObjectType).Returns(SharedObjectTypeEnum.ObjectType.Table);
            // Both tables return the same documentation mock as their `Documentation`, tying them
            // to the one documentation that the repository lists.
            table.SetupGet(x => x.Documentation).Returns(documentation.Object);
            table.SetupGet(x => x.CustomFields).Returns(new List<ICustomField>());
            table.SetupGet(x => x.Columns).Returns(new List<IColumn> { column.Object });
            // Orders refer to their customer.
            var relation = new Mock<IRelation>();
            relation.SetupGet(x => x.Id).Returns(21);
            relation.SetupGet(x => x.Name).Returns("orders_customer_fkey");
            // The relation's primary side is the customers table, so the relation that orders
            // holds must be exported pointing at customers' id.
            relation.SetupGet(x => x.PrimaryModel).Returns(table.Object);
            relation.SetupGet(x => x.PrimaryModelType).Returns(SharedObjectTypeEnum.ObjectType.Table);
            relation.SetupGet(x => x.CustomFields).Returns(new List<ICustomField>());
            var orders = new Mock<ITable>();
            orders.SetupGet(x => x.Id).Returns(13);
            orders.SetupGet(x => x.Schema).Returns("public");
            orders.SetupGet(x => x.Name).Returns("orders");
            orders.SetupGet(x => x.ObjectType).Returns(SharedObjectTypeEnum.ObjectType.Table);
            orders.SetupGet(x => x.Documentation).Returns(documentation.Object);
            orders.SetupGet(x => x.CustomFields).Returns(new List<ICustomField>());
            orders.SetupGet(x => x.Relations).Returns(new List<IRelation> { relation.Object });
            documentationObjects.SetupGet(x => x.Tables).Returns(new List<ITable> { table.Object, orders.Object });
            var repository = new Mock<IRepository>();
            // Glossaries and domains are empty lists, so the documentation is the only thing
            // exported.
            repository.Setup(x => x.GetDocumentations()).Returns(new List<IDocumentation> { documentation.Object });
            repository.Setup(x => x.GetGlossaries()).Returns(new List<IGlossary>());
            repository.Setup(x => x.GetDomains()).Returns(new List<IDomain>());
            // `CreateTempSubdirectory` makes a new, uniquely named folder, so runs don't see each
            // other's files.
            var folder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                var templatesManager = TemplatesFactory.MakeHtmlTemplatesManager();
                // `Assert.Single` fails if no template, or more than one, is named "Default".
                var template = Assert.Single(templatesManager.ListTemplates(), x => x.Name == "Default");

                ExportProcessor.Export(templatesManager, template, folder, repository.Object, true, "Shop repository");

                // The template's page without its manifest, and the data it reads.
                Assert.True(File.Exists(Path.Combine(folder, "index.html")));
                // The template's manifest stays behind, while its page is written out.
                Assert.False(File.Exists(Path.Combine(folder, "template.json")));
                var menu = JObject.Parse(File.ReadAllText(Path.Combine(folder, "data", "menu.json")));
                Assert.Contains(menu.Descendants().OfType<JObject>(), x => (string)x["menu_type"] == "documentation" && (string)x["name"] == "Shop");
                // `EndsWith` lets the menu name carry text before the table name. Neither
                // "customers" nor "orders" ends the other, so each matches exactly one entry.
                string TableId(string name) => (string)Assert.Single(menu.Descendants().OfType<JObject>(), x => (string)x["menu_type"] == "table" && ((string)x["name"]).EndsWith(name))["id"];
                // The object's file is named after the id that the menu gives it, not after the
                // mock's `Id`.
                JObject TableData(string name) => JObject.Parse(File.ReadAllText(Path.Combine(folder, "data", "objects", TableId(name) + ".json")));
                var tableData = TableData("customers");
                Assert.Equal("People who order", (string)tableData["description"]);
                var columnData = Assert.Single((JArray)tableData["columns"]);
                // Comparing tuples checks name, data type and description in one assertion.
                Assert.Equal(("email", "text", "Where we write to them"), ((string)columnData["name"], (string)columnData["data_type"], (string)columnData["description"]));
                // A relation gives its name and the object on its primary key side, and nothing of the model behind it.
                var relationData = Assert.Single((JArray)TableData("orders")["relations"]);
                // The relation's property names, sorted, must be exactly these six, so any further
                // property, such as one describing the model, fails the test.
                Assert.Equal(new[] { "custom_fields", "description", "id", "name", "primary_object", "title" }, ((JObject)relationData).Properties().Select(x => x.Name).OrderBy(x => x));
                // Both ids come from the exported menu, so the check holds whatever id the export
                // assigns.
                Assert.Equal(TableId("customers"), (string)relationData["primary_object"]["id"]);
            }
            finally
            {
                // Deletes recursively, in `finally`, so the folder is removed even when an
                // assertion fails.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Of two documentations exported together, a table that only the second one holds is found in the second, though
        /// the first is checked first.
        /// </summary>
        [Fact]
        public void ObjectOfOnlyTheSecondDocumentation_IsFoundInTheSecond()
        {
            BrivitroDesktopController.RegisterServices();
            // `Holding` builds export data whose Table source holds one object row with the given
            // id. The indexer initializer adds that entry into `ObjectTypeSources` as created by
            // `ExportData`.
            ExportDataWithDatabaseRow Holding(int tableId) => new() { ExportData = new ExportData { ObjectTypeSources = { [SharedObjectTypeEnum.ObjectType.Table] = new List<ObjectRow> { new() { ObjectId = tableId } } } } };
            var first = Holding(7);
            var second = Holding(8);

            // `first` is passed as the data checked first. Id 8 is held only by `second`, so the
            // call must return true and give `second`, the same instance, through `found`.
            Assert.True(ObjectExporter.IsObjectForExport(new List<ExportDataWithDatabaseRow> { first, second }, first, SharedObjectTypeEnum.ObjectType.Table, 8, out var found));
            Assert.Same(second, found);
        }
    }
}
