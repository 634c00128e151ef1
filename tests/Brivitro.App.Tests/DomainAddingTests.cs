using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivitro.App.Helpers.PopupMenuButtons;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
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
    }
}
