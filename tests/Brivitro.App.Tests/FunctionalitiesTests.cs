using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Licences;
using Brivitro.SQLServerExpressInstaller.Tests;
using Moq;
using Xunit;
using Functionality = Brivitro.LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The program's licence checks of its functionalities, begun behind the licence: the names its checks ask for are
    /// granted by the module that grants their feature.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class FunctionalitiesTests : IClassFixture<XvfbDisplay>
    {
        /// <summary>Every module code that a licence can hold.</summary>
        private static readonly string[] Modules = Enum.GetValues<Functionality>().Where(x => (int)x is > 0 and <= 18)
            .Select(LicenseShared.Licenses.Enums.FunctionalityEnum.GetValue).Distinct().ToArray();

        public FunctionalitiesTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        /// <summary>
        /// The names the checks ask for are granted by a licence holding their module, and by no licence that lacks it
        /// or by none at all.
        /// </summary>
        [Theory]
        [InlineData("BUSINESS_GLOSSARY", new[] { Functionality.Glossaries, Functionality.Terms, Functionality.Term, Functionality.GlossaryAccess, Functionality.GlossaryDataCatalog, Functionality.DataCatalog })]
        [InlineData("REFERENCE_DATA", new[] { Functionality.LookupsValues, Functionality.Lookup })]
        [InlineData("REPORT_CATALOG", new[] { Functionality.Reporting, Functionality.ReportUnits })]
        [InlineData("DATA_LINEAGE", new[] { Functionality.LineageReader, Functionality.SqlLineage })]
        public void HasFunctionality_GrantsTheNamesOfAFeature_ThroughItsModuleOnly(string module, Functionality[] names)
        {
            Assert.DoesNotContain(names, Functionalities.HasFunctionality);
            using (MainWindowTests.Licence(module))
                Assert.All(names, x => Assert.True(Functionalities.HasFunctionality(x)));
            using (MainWindowTests.Licence(Modules.Where(x => x != module).ToArray()))
                Assert.DoesNotContain(names, Functionalities.HasFunctionality);
        }

        /// <summary>
        /// A name whose module is not clear refuses under a licence holding every module; without a licence, as the
        /// program leaves it here, every functionality refuses.
        /// </summary>
        [Fact]
        public void HasFunctionality_RefusesANameWithoutAClearModule_AndEverythingWithoutALicence()
        {
            Assert.Null(StaticData.License);
            Assert.DoesNotContain(Enum.GetValues<Functionality>(), Functionalities.HasFunctionality);
            using var licence = MainWindowTests.Licence(Modules);
            Assert.DoesNotContain(new[] { Functionality.ReportsToDatabase, Functionality.Databases, Functionality.AdvancedDataLineage, Functionality.SchedulerInTheApp,
                Functionality.SQLEndpoints, Functionality.LfpdDesktopAccess, Functionality.Copilot, Functionality.AgentDatabaseConnector }, Functionalities.HasFunctionality);
        }

        /// <summary>
        /// Under a licence holding reference data and the glossary, a lookup linked to a data domain is listed with the
        /// domain's linked objects in the lower tree, and its menu offers the lookup's values and a new linked glossary term.
        /// </summary>
        [Fact]
        public void LookupLinkedToADomain_UnderReferenceData_IsListedAndOffersItsValuesAndANewLinkedTerm()
        {
            using var licence = MainWindowTests.Licence("REFERENCE_DATA", "BUSINESS_GLOSSARY");
            MainWindowTests.WithMainWindow(repository =>
            {
                repository.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<Model.Data.Domain.DomainForMenuObject> { new() { Id = 22, Type = "DATA", Title = "Finance data" } });
                repository.Setup(x => x.Database.GetDataWithoutGlossaryForMenu()).Returns(new List<Model.Data.Documentations.DocumentationForMenuObject> { new() { DatabaseId = 3, Name = "Shop", Title = "Shop", Class = "DATABASE" } });
                repository.Setup(x => x.Lookups.GetObjectsForMenu()).Returns(new List<Model.Data.Common.Objects.ObjectForMenuObject> { new() { Id = 5, DatabaseId = 3, ObjectType = "LOOKUP", BaseName = "countries" } });
                repository.Setup(x => x.DomainLinks.GetAll()).Returns(new[] { new Repository.EntityFrameworkModel.Models.DomainLinks { DomainId = 22, ObjectId = 5, ObjectType = "LOOKUP" } });
            }, (mainForm, containers, content) =>
            {
                MainWindowTests.Click(containers, "Finance data", MouseButtons.Left);
                MainWindowTests.Click(content, "countries", MouseButtons.Right);
                var menu = MainWindowTests.MenuOf(content);
                var items = menu.ItemLinks.Select(x => x.Item).Where(x => x.Enabled).Select(x => x.Caption).ToList();
                menu.HidePopup();

                Assert.Contains("Edit Lookup values", items);
                Assert.Contains("Add new linked Glossary term", items);
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>The repository's lookups as the data layer reads them: country_codes in the documentation Sales.</summary>
        private static void CountryCodes(Mock<Data.MetadataServer.IUnitOfWork> repository)
            => repository.Setup(x => x.Lookups.GetObjectsForMenu()).Returns(new List<Model.Data.Common.Objects.ObjectForMenuObject> { new() { Id = 5, DatabaseId = 3, ObjectType = "LOOKUP", BaseName = "country_codes" } });

        /// <summary>
        /// A documentation's double-click lists its lookups in the lower tree, in a Lookups folder after its tables, under a
        /// licence holding reference data, and not without it.
        /// </summary>
        [Fact]
        public void DocumentationsLookups_AreListedUnderReferenceDataOnly()
        {
            using (MainWindowTests.Licence("REFERENCE_DATA"))
                MainWindowTests.WithSalesOpened((mainForm, content) => Assert.Equal(new[] { "Tables", "Tables > customers", "Tables > orders", "Lookups", "Lookups > country_codes" },
                    DomainTreeTests.Branches(content)), CountryCodes);
            MainWindowTests.WithSalesOpened((mainForm, content) => Assert.Equal(new[] { "Tables", "Tables > customers", "Tables > orders" }, DomainTreeTests.Branches(content)), CountryCodes);
            Assert.Equal("", MainWindowTests.StoredErrors());
        }

        /// <summary>
        /// Under reference data, the "Add Lookup" item of the menu that the lower tree builds for a documentation's Lookups
        /// folder opens the New Lookup form, whose Save creates the lookup named in it in the documentation.
        /// </summary>
        [Fact]
        public void LookupsFolder_AddLookupOfItsMenu_CreatesALookupInTheDocumentation()
        {
            using var licence = MainWindowTests.Licence("REFERENCE_DATA");
            Mock<Data.MetadataServer.IUnitOfWork> repository = null;
            MainWindowTests.WithSalesOpened((mainForm, content) =>
            {
                MainWindowTests.Click(content, "Lookups", MouseButtons.Right);
                var menu = MainWindowTests.MenuOf(content);
                var addLookup = menu.ItemLinks.Select(x => x.Item).OfType<DevExpress.XtraBars.BarButtonItem>().Single(x => x.Caption == "Add Lookup");
                menu.HidePopup();

                // The form is modal: it is filled and saved from the message loop that it runs.
                var forms = new List<string>();
                using var timer = new Timer { Interval = 100, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.OfType<Forms.Lookups.DesignLookupForm>().Where(x => x.Visible && x.Modal).ToList())
                    {
                        forms.Add(form.Text);
                        form.Controls.OfType<DevExpress.XtraEditors.TextEdit>().Single(x => x.Name == "nameTextEdit").Text = "currencies";
                        form.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(x => x.Name == "saveSimpleButton").PerformClick();
                        if (form.DialogResult != DialogResult.OK)
                            form.DialogResult = DialogResult.Cancel;
                    }
                };
                addLookup.PerformClick();

                Assert.Equal(new[] { "New Lookup in Sales" }, forms);
                Assert.Equal("", MainWindowTests.StoredErrors());
                repository.Verify(x => x.Lookups.CreateLookupAsync("currencies", null, 3, 5, It.IsAny<System.Threading.CancellationToken>()));
            }, reads =>
            {
                repository = reads;
                CountryCodes(reads);
                // A workflow for lookups, whose default status (5) a new lookup gets; the repository's custom fields (none);
                // the id (12) that the repository gives the new lookup, and its row, which the tree reads to add it.
                reads.Setup(x => x.Workflow.GetAllWorkflowModels()).Returns(new List<Model.Data.Workflows.WorkflowModel> { new() { WorkflowId = 1, Name = "Lookups" } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<Model.Data.Workflows.WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 5, Name = "Draft", Sort = 1 } });
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<Model.Data.Workflows.WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = Shared.Enums.WorkflowCategoryTypeEnum.WorkflowCategoryType.Lookup } });
                reads.Setup(x => x.CustomField).Returns(new Mock<Data.MetadataServer.CustomFieldDB>(null, null).Object);
                reads.Setup(x => x.Lookups.CreateLookupAsync("currencies", null, 3, 5, It.IsAny<System.Threading.CancellationToken>())).ReturnsAsync(12);
                reads.Setup(x => x.Lookups.GetLookupWithDatabase(12)).Returns(new Repository.EntityFrameworkModel.Models.Lookups { LookupId = 12, DatabaseId = 3, Name = "currencies", Database = new() { DatabaseId = 3, Name = "Sales", Title = "Sales", Class = "DATABASE" } });
            });
        }
    }
}
