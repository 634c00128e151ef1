using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
                reads.Setup(x => x.Area.GetAllAreasForMenu()).Returns(new List<AreaForMenuObject> { new() { Id = 8, Type = "BUSINESS_AREA", Title = "North", DomainId = 5 } });
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = WorkflowCategoryTypeEnum.WorkflowCategoryType.Area } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 4, Name = "Draft" } });
                // The repository gives the inserted area its id, and reads it back with its class from its domain's type.
                Repository.EntityFrameworkModel.Models.Areas inserted = null;
                reads.Setup(x => x.Area.Insert(It.IsAny<Repository.EntityFrameworkModel.Models.Areas>())).Callback((Repository.EntityFrameworkModel.Models.Areas area) => (inserted = area).AreaId = 9);
                reads.Setup(x => x.Area.GetAreaForMenu(9)).Returns(() => new AreaForMenuObject { Id = 9, Title = inserted.Title, DomainId = inserted.DomainId, ParentAreaId = inserted.ParentAreaId, Type = inserted.DomainId == 5 ? "BUSINESS_AREA" : "DATA_AREA" });
            }, (mainForm, containers, content) => test(repository, containers));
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
