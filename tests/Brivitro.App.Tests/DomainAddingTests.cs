using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Onboarding;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The upper tree's Business domains folder adds a business domain: its menu's "New Business domain" item, as the
    /// program's menu builder makes it for the folder's class, inserts a domain into the repository and shows it.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DomainAddingTests : IClassFixture<XvfbDisplay>
    {
        public DomainAddingTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        /// <summary>
        /// The folder's "New Business domain" is disabled without the business domains licence; with it, the item inserts
        /// a domain of the stored type BUSINESS, titled "New business domain" as no domain has that title, and the new
        /// domain shows under the folder.
        /// </summary>
        [Fact]
        public void BusinessDomainsFolder_NewBusinessDomain_InsertsABusinessDomainWithTheFreeTitle()
        {
            Mock<Data.MetadataServer.IUnitOfWork> repository = null;
            MainWindowTests.WithMainWindow(reads =>
            {
                repository = reads;
                // A repository of the program's version: a domain Sales, and a workflow of domains whose first status a new
                // domain gets.
                reads.Setup(x => x.Domain.Query()).Returns(new[] { new Repository.EntityFrameworkModel.Models.Domains { DomainId = 1, Title = "Sales", Type = "BUSINESS" } }.AsQueryable());
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = WorkflowCategoryTypeEnum.WorkflowCategoryType.Domain } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 4, Name = "Draft" } });
                reads.Setup(x => x.Domain.GetDomainForMenu(It.IsAny<int>())).Returns(new DomainForMenuObject { Id = 2, Title = "New business domain", Type = "BUSINESS" });
            }, (mainForm, containers, content) =>
            {
                var folder = containers.GetNodeList().Single(x => x.Text == "Business domains").ToDBTreeNode();
                var treePopupController = (TreePopupController)typeof(MenuTree.Controls.MenuTreeList).GetField("treePopupManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(containers);
                var provider = (IPopupMenuButtonsProvider)typeof(TreePopupController).GetField("popupMenuButtonsProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(treePopupController);
                Assert.False(provider.GetAddDomainButton(treePopupController.TreeBarManager, folder.ContainerClass).Enabled);
                using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
                var newDomain = provider.GetAddDomainButton(treePopupController.TreeBarManager, folder.ContainerClass);
                Assert.Equal(("New Business domain", true), (newDomain.Caption, newDomain.Enabled));

                newDomain.PerformClick();
                Application.DoEvents();

                repository.Verify(x => x.Domain.Insert(It.Is<Repository.EntityFrameworkModel.Models.Domains>(d => d.Type == "BUSINESS" && d.Title == "New business domain" && d.WorkflowStatusId == 4)));
                Assert.Contains("New business domain", containers.GetNodeList().Where(x => x.ParentNode?.Text == "Business domains").Select(x => x.Text));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>The item of the menu that a right-click on the upper tree's node builds, as the program builds it.</summary>
        private static BarItem ItemOfRightClick(ContainersMenuTreeList containers, string node, string caption)
        {
            MainWindowTests.Click(containers, node, MouseButtons.Right);
            var menu = MainWindowTests.MenuOf(containers);
            menu.HidePopup();
            return menu.ItemLinks.Select(x => x.Item).Single(x => x.Caption == caption);
        }

        /// <summary>
        /// The top folders' real items "New Business domain" of Business domains and "Add Glossary" of Glossaries, with the
        /// licence granting both, each find the new container (given the id 2 by the repository) under its folder, open it
        /// in the lower tree and focus it with its name editable; no error box.
        /// </summary>
        [Fact]
        public void TopFoldersNewDomainAndAddGlossary_OpenTheNewContainerToBeNamed()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2", "BUSINESS_GLOSSARY");
            MainWindowTests.WithMainWindow(reads =>
            {
                reads.Setup(x => x.Domain.Query()).Returns(Enumerable.Empty<Repository.EntityFrameworkModel.Models.Domains>().AsQueryable());
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = WorkflowCategoryTypeEnum.WorkflowCategoryType.Domain } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 4, Name = "Draft" } });
                reads.Setup(x => x.Domain.Insert(It.IsAny<Repository.EntityFrameworkModel.Models.Domains>())).Callback((Repository.EntityFrameworkModel.Models.Domains d) => d.DomainId = 2);
                reads.Setup(x => x.Domain.GetDomainForMenu(2)).Returns(new DomainForMenuObject { Id = 2, Title = "New business domain", Type = "BUSINESS" });
                reads.Setup(x => x.Database.Insert(It.IsAny<Repository.EntityFrameworkModel.Models.Databases>())).Callback((Repository.EntityFrameworkModel.Models.Databases d) => d.DatabaseId = 2);
                reads.Setup(x => x.Database.GetDataByIdForMenu(2)).Returns(new DocumentationForMenuObject { DatabaseId = 2, Name = "GLOSSARY2", Title = "New glossary", Class = "GLOSSARY" });
            }, (mainForm, containers, content) =>
            {
                foreach (var (folder, item, added) in new[] { ("Business domains", "New Business domain", "New business domain"), ("Glossaries", "Add Glossary", "New glossary") })
                {
                    ItemOfRightClick(containers, folder, item).PerformClick();
                    Application.DoEvents();

                    Assert.Equal("", MainWindowTests.StoredErrors());
                    Assert.Equal((folder, added, 2), (containers.FocusedNode?.ParentNode?.GetDisplayText(0), containers.FocusedDBTreeNode?.Name, containers.FocusedDBTreeNode?.Id));
                    Assert.True(containers.OptionsBehavior.Editable);
                    Assert.Equal(added, ObjectPageTests.Find(mainForm).OfType<MenuTree.Views.ContentMenuControl>().Single().OpenedContainer?.Name);
                    containers.SwitchOffEditablitity();
                }
            });
        }

        /// <summary>
        /// A reload of the upper tree, as the program reloads it after adding a container, keeps the focused folder
        /// Glossaries focused, though a glossary's id (here Sales terms') is the number the folder is known by; no error box.
        /// </summary>
        [Fact]
        public void UpperTreeReload_KeepsTheFocusedFolder()
        {
            MainWindowTests.WithMainWindow(reads =>
            {
                reads.Setup(x => x.Glossary.GetDataForMenu()).Returns(new List<DocumentationForMenuObject> { new() { DatabaseId = (int)SharedDatabaseClassEnum.DatabaseClass.Glossary, Name = "Sales terms", Title = "Sales terms", Class = "GLOSSARY" } });
            }, (mainForm, containers, content) =>
            {
                MainWindowTests.Click(containers, "Glossaries", MouseButtons.Left);
                Assert.Equal("Glossaries", containers.FocusedDBTreeNode?.Name);

                ObjectPageTests.Find(mainForm).OfType<MenuTree.Views.ContainersMenuControl>().Single().ReloadDataFromDataLayer();

                Assert.Equal("Glossaries", containers.FocusedDBTreeNode?.Name);
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// The hint "Domains group objects ... Add a domain to start." is shown when the Business domains folder is opened by
        /// a double-click or expanded, not when a domain (Sales) is opened.
        /// </summary>
        [Fact]
        public void DomainsFolderHint_ShowsOnOpeningOrExpandingTheFolder_NotOnOpeningADomain()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            MainWindowTests.WithMainWindow(reads =>
            {
                reads.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<DomainForMenuObject> { new() { Id = 1, Type = "BUSINESS", Title = "Sales" } });
            }, (mainForm, containers, content) =>
            {
                bool HintShown() => !OnboardingSupport.OnboardingMessages.DomainsFolderOpened.CheckMessageCondition();
                var folder = containers.GetNodeList().Single(x => x.Text == "Business domains");
                folder.Expanded = true;
                OnboardingSupport.ResetShownMessages();
                MainWindowTests.Click(containers, "Sales", MouseButtons.Left);
                Assert.False(HintShown());

                MainWindowTests.Click(containers, "Business domains", MouseButtons.Left);
                Assert.True(HintShown());

                OnboardingSupport.ResetShownMessages();
                folder.Expanded = false;
                folder.Expanded = true;
                Assert.True(HintShown());
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// An area added while the domains are loaded but the areas not yet is added to the stored areas, which are loaded
        /// for it.
        /// </summary>
        [Fact]
        public void AreaAddedBeforeTheAreasAreLoaded_JoinsTheStoredAreas()
        {
            var repository = new Mock<Data.MetadataServer.IUnitOfWork>();
            repository.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<DomainForMenuObject> { new() { Id = 21, Type = "BUSINESS", Title = "Sales" } });
            repository.Setup(x => x.Area.GetAllAreasForMenu()).Returns(new List<AreaForMenuObject> { new() { Id = 31, Title = "Online orders", DomainId = 21 } });
            StaticData.UnitOfWork = repository.Object;
            try
            {
                var dataLayer = new NavigationDataLayerController(null, null, null, null);
                dataLayer.GetDomainMenuObjects();

                dataLayer.AddAreaForMenuContainer(new AreaForMenuObject { Id = 32, Title = "Returns", DomainId = 21 });

                Assert.Equal(new[] { 31, 32 }, dataLayer.GetAreaMenuObjects().Keys.OrderBy(x => x));
            }
            finally
            {
                StaticData.UnitOfWork = null;
            }
        }
    }
}
