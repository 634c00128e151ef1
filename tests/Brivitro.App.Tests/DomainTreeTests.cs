using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraTreeList.Nodes;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Domains and their areas in the main window's trees, on a repository holding a business domain, Sales, with an area,
    /// Online orders, and a data domain, Finance data, each with an object of the documentation Shop linked to it.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class DomainTreeTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        public DomainTreeTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        /// <summary>
        /// The main window on the repository, its domains stored as the program writes them (BUSINESS, DATA), its area read
        /// as the repository's mapping reads it (its domain's type).
        /// </summary>
        private static void WithDomains(Action<ContainersMenuTreeList, ContentMenuTreeList> test) => WithDomains((repository, containers, content) => test(containers, content));

        private static void WithDomains(Action<Mock<Data.MetadataServer.IUnitOfWork>, ContainersMenuTreeList, ContentMenuTreeList> test)
        {
            Mock<Data.MetadataServer.IUnitOfWork> reads = null;
            MainWindowTests.WithMainWindow(repository =>
            {
                reads = repository;
                repository.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<DomainForMenuObject>
                {
                    new() { Id = 21, Type = "BUSINESS", Title = "Sales" },
                    new() { Id = 22, Type = "DATA", Title = "Finance data" }
                });
                repository.Setup(x => x.Area.GetAllAreasForMenu()).Returns(new List<AreaForMenuObject>
                {
                    new() { Id = 31, Type = "BUSINESS", Title = "Online orders", DomainId = 21, DomainTitle = "Sales" }
                });
                repository.Setup(x => x.Database.GetDataWithoutGlossaryForMenu()).Returns(new List<DocumentationForMenuObject>
                {
                    new() { DatabaseId = 3, Name = "Shop", Title = "Shop", Class = "DATABASE" }
                });
                repository.Setup(x => x.Table.GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType.Table)).Returns(new List<ObjectForMenuObject>
                {
                    new() { Id = 7, DatabaseId = 3, ObjectType = "TABLE", BaseName = "orders" },
                    new() { Id = 8, DatabaseId = 3, ObjectType = "TABLE", BaseName = "customers" }
                });
                repository.Setup(x => x.Table.GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType.View)).Returns(new List<ObjectForMenuObject>
                {
                    new() { Id = 9, DatabaseId = 3, ObjectType = "VIEW", BaseName = "order_totals" }
                });
                repository.Setup(x => x.DomainLinks.GetAll()).Returns(new[]
                {
                    new DomainLinks { DomainId = 21, ObjectId = 7, ObjectType = "TABLE" },
                    new DomainLinks { DomainId = 22, ObjectId = 8, ObjectType = "TABLE" }
                });
                repository.Setup(x => x.AreaLinks.GetAll()).Returns(new[] { new AreaLinks { AreaId = 31, ObjectId = 9, ObjectType = "VIEW" } });
            }, (mainForm, containers, content) => test(reads, containers, content));
        }

        /// <summary>A tree's nodes in order, each with the branch above it ("Shop > Tables > orders").</summary>
        internal static string[] Branches(DevExpress.XtraTreeList.TreeList tree) => tree.GetNodeList().Select(Branch).ToArray();

        private static string Branch(TreeListNode node) => node.ParentNode == null ? node.Text : Branch(node.ParentNode) + " > " + node.Text;

        /// <summary>
        /// A business domain, with the licence granting business domains, is placed under Business domains; its
        /// double-click opens in the lower tree the objects linked to it, under their documentation's folder, and so does
        /// its area's.
        /// </summary>
        [Fact]
        public void BusinessDomain_UnderItsFolder_AndItsArea_OpenTheirLinkedObjectsOnADoubleClick()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            WithDomains((containers, content) =>
            {
                Assert.Contains("Business domains > Sales > Online orders", Branches(containers));

                MainWindowTests.Click(containers, "Sales", MouseButtons.Left);
                Assert.Equal(new[] { "Data content", "Shop", "Shop > Tables", "Shop > Tables > orders" }, Branches(content));

                MainWindowTests.Click(containers, "Online orders", MouseButtons.Left);
                Assert.Equal(new[] { "Data content", "Shop", "Shop > Views", "Shop > Views > order_totals" }, Branches(content));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// Without any licence, a data domain, under Data domains, opens its linked objects on a double-click, while a
        /// business domain's double-click opens nothing.
        /// </summary>
        [Fact]
        public void DataDomain_OpensWithoutALicence_ABusinessDomainDoesNot()
        {
            WithDomains((containers, content) =>
            {
                Assert.Contains("Data domains > Finance data", Branches(containers));

                MainWindowTests.Click(containers, "Finance data", MouseButtons.Left);
                Assert.Equal(new[] { "Data content", "Shop", "Shop > Tables", "Shop > Tables > customers" }, Branches(content));

                MainWindowTests.Click(containers, "Sales", MouseButtons.Left);
                Assert.Empty(Branches(content));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// "Unlink from Domain" on an object that a domain's double-click lists, confirmed, deletes its link in the repository
        /// and takes it out of the lower tree.
        /// </summary>
        [Fact]
        public void UnlinkFromDomain_OnALinkedObject_DeletesTheLink()
        {
            WithDomains((repository, containers, content) =>
            {
                MainWindowTests.Click(containers, "Finance data", MouseButtons.Left);
                MainWindowTests.Click(content, "customers", MouseButtons.Right);
                var menu = MainWindowTests.MenuOf(content);
                menu.HidePopup();
                var unlink = menu.ItemLinks.Select(x => x.Item).OfType<DevExpress.XtraBars.BarButtonItem>().Single(x => x.Caption == "Unlink from Domain");
                var boxes = new List<string>();
                using var timer = DomainMenuTests.AnsweringYes(boxes);
                unlink.PerformClick();

                repository.Verify(x => x.DomainLinks.DeleteByDomainIdsAndObjectTypeAndObjectId(It.Is<IList<int>>(ids => ids.SequenceEqual(new[] { 22 })), "TABLE", 8));
                Assert.Equal(new[] { "Remove link" }, boxes);
                Assert.DoesNotContain("Shop > Tables > customers", Branches(content));
            });
        }
    }
}
