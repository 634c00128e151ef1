using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Workflows;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// A domain's and an area's own menu in the upper tree, on a repository holding the business domain Sales with its
    /// area North and the data domain Stock, and a workflow of areas whose first status a new area gets.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DomainMenuTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        public DomainMenuTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        private static void WithDomains(Action<Mock<Data.MetadataServer.IUnitOfWork>, ContainersMenuTreeList> test)
        {
            Mock<Data.MetadataServer.IUnitOfWork> repository = null;
            MainWindowTests.WithMainWindow(reads =>
            {
                repository = reads;
                reads.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<DomainForMenuObject> { new() { Id = 5, Type = "BUSINESS", Title = "Sales" }, new() { Id = 6, Type = "DATA", Title = "Stock" } });
                reads.Setup(x => x.Area.GetAllAreasForMenu()).Returns(new List<AreaForMenuObject> { new() { Id = 8, Type = "BUSINESS", Title = "North", DomainId = 5 } });
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = WorkflowCategoryTypeEnum.WorkflowCategoryType.Area } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 4, Name = "Draft" } });
                // The repository gives the inserted area its id, and reads it back with its class from its domain's type.
                Repository.EntityFrameworkModel.Models.Areas inserted = null;
                reads.Setup(x => x.Area.Insert(It.IsAny<Repository.EntityFrameworkModel.Models.Areas>())).Callback((Repository.EntityFrameworkModel.Models.Areas area) => (inserted = area).AreaId = 9);
                reads.Setup(x => x.Area.GetAreaForMenu(9)).Returns(() => new AreaForMenuObject { Id = 9, Title = inserted.Title, DomainId = inserted.DomainId, ParentAreaId = inserted.ParentAreaId, Type = inserted.DomainId == 6 ? "DATA" : "BUSINESS" });
                reads.Setup(x => x.Area.GetAreaForMenuByDomain(It.IsAny<int>())).Returns((int domainId) => inserted?.DomainId == domainId ? new List<AreaForMenuObject> { new() { Id = 9, Title = inserted.Title, DomainId = domainId, Type = "BUSINESS" } } : new());
                // The domain and area as the repository reads them to copy them: their class from the domain's type.
                reads.Setup(x => x.Domain.GetDomainById(5)).Returns(() => new DomainObject { Id = 5, Type = "BUSINESS", Title = "Sales" });
                reads.Setup(x => x.Area.GetAreaObjectsByDomainId(5)).Returns(() => new List<AreaObject> { new() { AreaId = 8, Type = "BUSINESS", Title = "North", DomainId = 5 } });
                reads.Setup(x => x.Area.Get(8)).Returns(() => new Repository.EntityFrameworkModel.Models.Areas { AreaId = 8, DomainId = 5, Title = "North", WorkflowStatusId = 4 });
                Repository.EntityFrameworkModel.Models.Domains insertedDomain = null;
                reads.Setup(x => x.Domain.Insert(It.IsAny<Repository.EntityFrameworkModel.Models.Domains>())).Callback((Repository.EntityFrameworkModel.Models.Domains domain) => (insertedDomain = domain).DomainId = 10);
                reads.Setup(x => x.Domain.GetDomainForMenu(10)).Returns(() => new DomainForMenuObject { Id = 10, Title = insertedDomain.Title, Type = insertedDomain.Type });
                reads.Setup(x => x.AreaLinks.Query()).Returns(new List<Repository.EntityFrameworkModel.Models.AreaLinks>().AsQueryable());
                // The documentation Shop with its table orders, to be linked.
                reads.Setup(x => x.Database.GetDataWithoutGlossaryForMenu()).Returns(new List<Model.Data.Documentations.DocumentationForMenuObject> { new() { DatabaseId = 3, Name = "Shop", Title = "Shop", Class = "DATABASE" } });
                reads.Setup(x => x.Table.GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType.Table)).Returns(new List<Model.Data.Common.Objects.ObjectForMenuObject> { new() { Id = 7, DatabaseId = 3, ObjectType = "TABLE", BaseName = "orders" } });
                reads.Setup(x => x.IgnoredObjects.Query()).Returns(new List<Repository.EntityFrameworkModel.Models.IgnoredObjects>().AsQueryable());
                // The custom fields (none), which the window's first read of the navigation (failing here) reads too.
                var customFields = new Mock<Data.MetadataServer.CustomFieldDB>(null, null);
                customFields.Setup(x => x.GetCustomFields(It.IsAny<int?>(), It.IsAny<bool?>())).Returns(new List<Model.Data.CustomFields.CustomFieldObject>());
                reads.Setup(x => x.CustomField).Returns(customFields.Object);
            }, (mainForm, containers, content) =>
            {
                BrivitroDesktop.MainControl.LoadCustomFields();
                test(repository, containers);
            });
        }

        /// <summary>
        /// Lets the boxes show, and answers them from the message loop that they run: Yes (or OK) to a confirmation, each
        /// box's title added to <paramref name="boxes"/>.
        /// </summary>
        internal static Timer AnsweringYes(List<string> boxes)
        {
            GeneralHandlingSupport.OverrideHandlingMethod = null;
            var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible).ToList())
                {
                    boxes.Add(box.Text);
                    var yes = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text is "Yes" or "OK");
                    if (yes != null) yes.PerformClick(); else box.DialogResult = DialogResult.Cancel;
                }
            };
            return timer;
        }

        private static BarItem[] MenuOnRightClick(ContainersMenuTreeList containers, string node)
        {
            MainWindowTests.Click(containers, node, MouseButtons.Right);
            var menu = MainWindowTests.MenuOf(containers);
            menu.HidePopup();
            return menu.ItemLinks.Select(x => x.Item).ToArray();
        }

        /// <summary>
        /// The "Add ... area" item of a business domain, a data domain and a business area inserts an area of that domain
        /// (a subarea under the area), titled by its class ("New business area", "New data area": its class is its
        /// domain's type, BUSINESS or DATA, with "_AREA"), with the workflow's first status, and no error box.
        /// </summary>
        [Theory]
        [InlineData("Sales", "Add Business area", "New business area", 5, null)]
        [InlineData("Stock", "Add Data area", "New data area", 6, null)]
        [InlineData("North", "Add Business area", "New business area", 5, 8)]
        public void AddAreaOfADomainsMenu_InsertsAnAreaOfTheDomainsClass(string node, string item, string title, int domainId, int? parentAreaId)
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            WithDomains((repository, containers) =>
            {
                ((BarButtonItem)MenuOnRightClick(containers, node).Single(x => x.Caption == item)).PerformClick();
                Application.DoEvents();

                repository.Verify(x => x.Area.Insert(It.Is<Repository.EntityFrameworkModel.Models.Areas>(a => a.Title == title && a.DomainId == domainId && a.ParentAreaId == parentAreaId && a.WorkflowStatusId == 4)));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// "Duplicate" of a business domain inserts its copy (its title numbered, the repository holding no other copy) with
        /// copies of its areas, and of an area a copy beside it in its domain; the copy is placed in the tree (a domain's under
        /// Business domains, its areas as the repository reads them back; an area's under its domain) and opened, and no
        /// error box shows.
        /// </summary>
        [Theory]
        [InlineData("Sales", "Sales (2)", "North", 10, "Business domains > Sales (2) > North")]
        [InlineData("North", null, "North (2)", 5, "Business domains > Sales > North (2)")]
        public void DuplicateOfADomainsMenu_InsertsTheCopy_PlacedAndOpenedInTheTree(string node, string domainCopy, string areaCopy, int areaDomainId, string branch)
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            WithDomains((repository, containers) =>
            {
                ((BarButtonItem)MenuOnRightClick(containers, node).Single(x => x.Caption == "Duplicate")).PerformClick();
                Application.DoEvents();

                repository.Verify(x => x.Domain.Insert(It.Is<Repository.EntityFrameworkModel.Models.Domains>(d => d.Title == domainCopy && d.Type == "BUSINESS")), Times.Exactly(domainCopy == null ? 0 : 1));
                repository.Verify(x => x.Area.Insert(It.Is<Repository.EntityFrameworkModel.Models.Areas>(a => a.Title == areaCopy && a.DomainId == areaDomainId && a.ParentAreaId == null)));
                Assert.Contains(branch, DomainTreeTests.Branches(containers));
                Assert.Equal(domainCopy ?? areaCopy, containers.FocusedDBTreeNode.Title);
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// "Refresh" of a domain reads it and its areas again from the repository: an area added there since shows under it.
        /// </summary>
        [Fact]
        public void RefreshOfADomainsMenu_ReadsItsAreasAgain()
        {
            WithDomains((repository, containers) =>
            {
                // Opening the domain reads the links of the domains and areas, as the window's first read (failing here) does.
                MainWindowTests.Click(containers, "Stock", MouseButtons.Left);
                repository.Setup(x => x.Domain.GetDomainForMenu(6)).Returns(new DomainForMenuObject { Id = 6, Type = "DATA", Title = "Stock" });
                repository.Setup(x => x.Area.GetAreaForMenuByDomain(6)).Returns(new List<AreaForMenuObject> { new() { Id = 12, Type = "DATA", Title = "Shelves", DomainId = 6 } });

                ((BarButtonItem)MenuOnRightClick(containers, "Stock").Single(x => x.Caption == "Refresh")).PerformClick();

                Assert.Contains("Data domains > Stock > Shelves", DomainTreeTests.Branches(containers));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// "Remove from repository" of a domain or an area, confirmed, deletes it in the repository and takes it (a domain
        /// with its areas) out of the tree; the confirmation is the only box shown.
        /// </summary>
        [Theory]
        [InlineData("Sales", "Business domains")]
        [InlineData("North", "Business domains > Sales")]
        public void RemoveOfADomainsMenu_DeletesItAndTakesItOutOfTheTree(string node, string remaining)
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            WithDomains((repository, containers) =>
            {
                var remove = (BarButtonItem)MenuOnRightClick(containers, node).Single(x => x.Caption == "Remove from repository");
                var boxes = new List<string>();
                using var timer = AnsweringYes(boxes);
                remove.PerformClick();

                if (node == "Sales")
                    repository.Verify(x => x.Domain.Delete(It.Is<IEnumerable<int>>(ids => ids.SequenceEqual(new[] { 5 }))));
                else
                    repository.Verify(x => x.Area.DeleteAreas(It.Is<IEnumerable<int>>(ids => ids.SequenceEqual(new[] { 8 }))));
                Assert.Equal(new[] { "Delete" }, boxes);
                Assert.DoesNotContain(DomainTreeTests.Branches(containers), x => x.StartsWith(remaining + " > "));
            });
        }

        /// <summary>
        /// A table dragged from the lower tree onto a business domain or its area, with the licence, is linked to it once the
        /// link is confirmed: the repository's link insert is reached and no error box shows. Without the licence a business
        /// domain takes no drop.
        /// </summary>
        [Theory]
        [InlineData("Sales", true)]
        [InlineData("North", true)]
        [InlineData("Sales", false)]
        public void TableDraggedOntoADomainOrArea_IsLinkedToIt(string target, bool licensed)
        {
            using var licence = licensed ? MainWindowTests.Licence("BUSINESS_DOMAINS_2") : null;
            WithDomains((repository, containers) =>
            {
                // The table, as the lower tree shows it once its documentation is opened, dropped on the node.
                MainWindowTests.Click(containers, "Shop", MouseButtons.Left);
                var orders = ObjectPageTests.Find(containers.FindForm()).OfType<ContentMenuTreeList>().Single().GetNodeList().Single(x => x.Text == "orders").ToDBTreeNode();
                var node = containers.GetNodeList().Single(x => x.Text == target);
                node.EnsureVisible();
                var point = containers.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
                var drag = new DragEventArgs(new DataObject(orders), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.None);
                void Raise(string dragEvent, DragEventArgs e) => typeof(Control).GetMethod(dragEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(containers, new object[] { e });
                var boxes = new List<string>();
                using var timer = AnsweringYes(boxes);

                Raise("OnDragEnter", drag);
                Raise("OnDragOver", drag);
                Raise("OnDragDrop", new DragEventArgs(drag.Data, 0, point.X, point.Y, DragDropEffects.All, drag.Effect));

                Assert.Equal(licensed ? DragDropEffects.Link : DragDropEffects.None, drag.Effect);
                repository.Verify(x => x.DomainLinks.Insert(It.Is<Repository.EntityFrameworkModel.Models.DomainLinks>(l => l.DomainId == 5 && l.ObjectId == 7 && l.ObjectType == "TABLE")), Times.Exactly(licensed && target == "Sales" ? 1 : 0));
                repository.Verify(x => x.AreaLinks.Insert(It.Is<Repository.EntityFrameworkModel.Models.AreaLinks>(l => l.AreaId == 8 && l.ObjectId == 7 && l.ObjectType == "TABLE")), Times.Exactly(target == "North" ? 1 : 0));
                Assert.Equal(licensed ? new[] { "Linking confirmation" } : new string[0], boxes);
            });
        }

        /// <summary>
        /// The HTML documentation of the repository, as the generator exports it, lists its business domain under Business
        /// Domains and its data domain under Data Domains, each read with its class from its stored type.
        /// </summary>
        [Fact]
        public void HtmlExport_ListsTheBusinessAndTheDataDomain()
        {
            WithDomains((repository, containers) =>
            {
                repository.Setup(x => x.Domain.GetDomainObjects()).Returns(new List<DomainObject> { new() { Id = 5, Type = "BUSINESS", Title = "Sales" }, new() { Id = 6, Type = "DATA", Title = "Stock" } });
                var exported = new Mock<DataRepository.Repositories.IRepository>();
                exported.Setup(x => x.GetDocumentations()).Returns(new List<DataRepository.Models.IDocumentation>());
                exported.Setup(x => x.GetGlossaries()).Returns(new List<DataRepository.Models.IGlossary>());
                exported.Setup(x => x.GetDomains()).Returns(new DataRepository.Repositories.DbCachedRepository().GetDomains());
                var folder = System.IO.Directory.CreateTempSubdirectory().FullName;
                try
                {
                    var templates = Tools.Export.Universal.TemplatesFactory.MakeHtmlTemplatesManager();
                    Tools.CommandLine.ExportCommand.ExportProcessor.Export(templates, templates.ListTemplates().Single(x => x.Name == "Default"), folder, exported.Object, true, "Repository");

                    var menu = Newtonsoft.Json.Linq.JObject.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(folder, "data", "menu.json")));
                    string Folder(string type) => string.Join(", ", menu.Descendants().OfType<Newtonsoft.Json.Linq.JObject>().Where(x => (string)x["menu_type"] == type).SelectMany(x => x["children"]).Select(x => (string)x["name"]));
                    Assert.Equal(("Sales", "Stock"), (Folder("business_domains"), Folder("data_domains")));
                }
                finally
                {
                    System.IO.Directory.Delete(folder, true);
                }
            });
        }

        /// <summary>
        /// Without the business domains licence, a business domain's menu shows the items that need it disabled; a data
        /// domain needs none.
        /// </summary>
        [Theory]
        [InlineData("Sales", "New Business domain", "Duplicate", "Export", "Add Business area", "Edit links to Domain")]
        [InlineData("Stock")]
        public void DomainsMenu_WithoutTheLicence_DisablesTheBusinessDomainsItems(string node, params string[] disabled)
        {
            WithDomains((repository, containers) =>
            {
                Assert.Equal(disabled, MenuOnRightClick(containers, node).Skip(1).Where(x => !x.Enabled).Select(x => x.Caption));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>The domain nodes show their kind's icon, as the tree asks for it.</summary>
        [Fact]
        public void DomainNodes_ShowTheirKindsIcon()
        {
            WithDomains((repository, containers) =>
            {
                var getSelectImage = (GetSelectImageEventHandler)typeof(TreeList).GetField(nameof(TreeList.GetSelectImage), BindingFlags.NonPublic | BindingFlags.Instance).GetValue(containers);
                int Icon(string node)
                {
                    var e = new GetSelectImageEventArgs(containers.GetNodeList().Single(x => x.Text == node), false);
                    getSelectImage(containers, e);
                    return e.NodeImageIndex;
                }
                var images = MenuTreeListImageCollection.TreeMenuImageCollection.Images;

                Assert.Equal((images.IndexOf(images["business_domain"]), images.IndexOf(images["data_domain"])), (Icon("Sales"), Icon("Stock")));
                Assert.NotEqual(-1, Icon("Sales"));
            });
        }
    }
}
