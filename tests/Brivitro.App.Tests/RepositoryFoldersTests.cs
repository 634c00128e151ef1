using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Forms;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Model.Data.Domain;
using Brivitro.SQLServerExpressInstaller.Tests;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The upper tree's top folders (Business domains, Data domains, Glossaries, Databases) under the repository node, in the
    /// main window as the program builds it on a repository holding a business domain, Finance.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class RepositoryFoldersTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        public RepositoryFoldersTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        private static void WithFinance(Action<MainForm, MenuTree.Controls.ContainersMenuTreeList> test)
        {
            using var licence = MainWindowTests.Licence("BUSINESS_DOMAINS_2");
            MainWindowTests.WithMainWindow(repository =>
            {
                repository.Setup(x => x.Domain.GetAllDomainsForMenu()).Returns(new List<DomainForMenuObject> { new() { Id = 5, Type = "BUSINESS", Title = "Finance" } });
                repository.Setup(x => x.Domain.GetDomainForMenu(6)).Returns(new DomainForMenuObject { Id = 6, Type = "BUSINESS", Title = "Sales" });
            }, (mainForm, containers, content) => test(mainForm, containers));
        }

        private static string[] MenuOnRightClick(MenuTree.Controls.ContainersMenuTreeList containers, string node)
        {
            MainWindowTests.Click(containers, node, MouseButtons.Right);
            var menu = MainWindowTests.MenuOf(containers);
            menu.HidePopup();
            return menu.ItemLinks.Select(x => x.Item.Caption).ToArray();
        }

        /// <summary>
        /// A right-click on a top folder opens the menu that the folders' builder sets out, with its Add item; no error box.
        /// </summary>
        [Theory]
        [InlineData("Business domains", "New Business domain", "Expand all", "Collapse all")]
        [InlineData("Data domains", "New Data domain")]
        [InlineData("Glossaries", "Add Glossary")]
        [InlineData("Databases", "Add source")]
        public void RightClick_OnATopFolder_OpensTheFoldersMenu(string folder, params string[] items)
        {
            WithFinance((mainForm, containers) =>
            {
                Assert.Equal(items.Prepend("Open in Brivitro Portal (your instance)"), MenuOnRightClick(containers, folder));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>A right-click on a domain opens the domain's own menu; no error box.</summary>
        [Fact]
        public void RightClick_OnADomain_OpensTheDomainsMenu()
        {
            WithFinance((mainForm, containers) =>
            {
                Assert.Contains("Duplicate", MenuOnRightClick(containers, "Finance"));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>A double-click on a top folder opens it as a folder: no object page, no error box.</summary>
        [Theory]
        [InlineData("Business domains")]
        [InlineData("Databases")]
        public void DoubleClick_OnATopFolder_OpensNoPageAndNoError(string folder)
        {
            WithFinance((mainForm, containers) =>
            {
                MainWindowTests.Click(containers, folder, MouseButtons.Left);

                Assert.Null(BrivitroDesktop.MainControl.GetVisibleUserControl());
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// A business domain added to the repository (Sales, as the program adds one after saving it) is placed in the
        /// Business domains folder; no error box.
        /// </summary>
        [Fact]
        public void AddedBusinessDomain_IsPlacedInTheBusinessDomainsFolder()
        {
            WithFinance((mainForm, containers) =>
            {
                ObjectPageTests.Find(mainForm).OfType<MenuTree.Views.ContainersMenuControl>().Single()
                    .AddAndOpenContainerNode(6, Shared.Enums.SharedDatabaseClassEnum.DatabaseClass.BusinessDomain, null, null);

                Assert.Equal("Business domains", containers.GetNodeList().Single(x => x.Text == "Sales").ParentNode.GetDisplayText(0));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }
    }
}
