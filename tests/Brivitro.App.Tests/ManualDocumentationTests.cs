using System;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Model.Data.Documentations;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using Moq;
using Xunit;
using DatabaseRow = Brivitro.Repository.EntityFrameworkModel.Models.Databases;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Manual documentations (a manual database, a manual reporting) added from the upper tree's Databases folder and from
    /// the ribbon, on a repository with no workflow for documentations (workflows have none for them).
    /// </summary>
    [Collection(nameof(StaticData))]
    public class ManualDocumentationTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        public ManualDocumentationTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        /// <summary>The item of the Databases folder's Add source, in the menu that a right-click on the folder builds.</summary>
        private static BarButtonItem AddSource(MenuTree.Controls.ContainersMenuTreeList containers, string caption)
        {
            MainWindowTests.Click(containers, "Databases", MouseButtons.Right);
            var menu = MainWindowTests.MenuOf(containers);
            menu.HidePopup();
            var addSource = menu.ItemLinks.Select(x => x.Item).OfType<BarSubItem>().Single(x => x.Caption == "Add source");
            return addSource.ItemLinks.Select(x => x.Item).OfType<BarButtonItem>().Single(x => x.Caption == caption);
        }

        /// <summary>
        /// The Databases folder's Add source > Manual database and Manual reporting (the menu that a right-click builds),
        /// and the ribbon's Manual database and, under the report catalog licence, Manual reporting, each insert a manual
        /// documentation of its class into the repository, which shows in the Databases folder, also when the tree is read
        /// anew; no error box.
        /// </summary>
        [Fact]
        public void AddSourceOfTheDatabasesFolderAndRibbon_InsertManualDocumentations()
        {
            using var licence = MainWindowTests.Licence("REPORT_CATALOG");
            Mock<Data.MetadataServer.IUnitOfWork> repository = null;
            var inserted = new System.Collections.Generic.List<DatabaseRow>();
            MainWindowTests.WithMainWindow(reads =>
            {
                repository = reads;
                // Each inserted documentation gets the next id from 9 (9 a manual database, 10 a manual reporting, ...) and is read back as inserted.
                reads.Setup(x => x.Database.Insert(It.IsAny<DatabaseRow>())).Callback((DatabaseRow d) => { inserted.Add(d); d.DatabaseId = 8 + inserted.Count; });
                reads.Setup(x => x.Database.GetDataByIdForMenu(It.IsAny<int>())).Returns((int id) => new DocumentationForMenuObject { DatabaseId = id, Name = "MANUAL" + id, Title = inserted[id - 9].Title, Class = inserted[id - 9].Class, Type = "MANUAL" });
            }, (mainForm, containers, content) =>
            {
                var ribbon = mainForm.Controls.OfType<UserControls.Base.BaseRibbonControl>().Single().Items.OfType<BarButtonItem>().ToList();

                foreach (var item in new[] { AddSource(containers, "Manual database"), AddSource(containers, "Manual reporting"), ribbon.Single(x => x.Caption == "Manual database"), ribbon.Single(x => x.Caption == "Manual reporting") })
                {
                    Assert.True(item.Enabled, item.Caption);
                    item.PerformClick();
                    Application.DoEvents();
                }

                Assert.Equal("", MainWindowTests.StoredErrors());
                repository.Verify(x => x.Database.Insert(It.Is<DatabaseRow>(d => d.Class == "MANUAL" && d.Type == "MANUAL" && d.Title == "New manual")), Times.Exactly(2));
                repository.Verify(x => x.Database.Insert(It.Is<DatabaseRow>(d => d.Class == "REPORTING" && d.Title == "New reporting")), Times.Exactly(2));
                string[] UnderDatabases() => containers.GetNodeList().Where(x => x.ParentNode?.GetDisplayText(0) == "Databases").Select(x => x.GetDisplayText(0)).ToArray();
                Assert.Equal(new[] { "New manual", "New manual", "New reporting", "New reporting" }, UnderDatabases());

                // Read back when the upper tree is read anew, they stay in the Databases folder.
                repository.Setup(x => x.Database.GetDataWithoutGlossaryForMenu()).Returns(new[] { 9, 10, 11, 12 }.Select(x => repository.Object.Database.GetDataByIdForMenu(x)).ToList());
                ((MenuTree.Views.ContainersMenuControl)containers.Parent).ReloadDataFromDataLayer();
                Assert.Equal(new[] { "New manual", "New manual", "New reporting", "New reporting" }, UnderDatabases());
            });
        }

        /// <summary>
        /// The Databases folder's Add source > Manual database opens the new manual documentation to be named: it is the
        /// focused node of the upper tree, under Databases, the lower tree shows it and its name is editable; no error box.
        /// </summary>
        [Fact]
        public void AddSourceManualDatabase_OpensTheNewDocumentationToBeNamed()
        {
            MainWindowTests.WithMainWindow(reads =>
            {
                reads.Setup(x => x.Database.Insert(It.IsAny<DatabaseRow>())).Callback((DatabaseRow d) => d.DatabaseId = 9);
                reads.Setup(x => x.Database.GetDataByIdForMenu(9)).Returns(new DocumentationForMenuObject { DatabaseId = 9, Name = "MANUAL9", Title = "New manual", Class = "MANUAL", Type = "MANUAL" });
            }, (mainForm, containers, content) =>
            {
                AddSource(containers, "Manual database").PerformClick();
                Application.DoEvents();

                Assert.Equal("", MainWindowTests.StoredErrors());
                Assert.Equal(("Databases", "New manual", 9), (containers.FocusedNode?.ParentNode?.GetDisplayText(0), containers.FocusedNode?.GetDisplayText(0), containers.FocusedDBTreeNode?.Id));
                Assert.True(containers.OptionsBehavior.Editable);
                Assert.Equal(9, ObjectPageTests.Find(mainForm).OfType<MenuTree.Views.ContentMenuControl>().Single().OpenedContainer?.Id);
            });
        }
    }
}
