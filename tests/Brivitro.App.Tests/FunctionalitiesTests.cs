using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Licences;
using Brivitro.SQLServerExpressInstaller.Tests;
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
    }
}
