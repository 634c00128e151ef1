using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// A glossary in the main window's trees, behind a licence granting the business glossary: a repository holding
    /// "Business glossary" with the terms Customer and Order of type "Business term" and "An order has one customer" of
    /// type "Rule".
    /// </summary>
    [Collection(nameof(StaticData))]
    public class GlossaryTreeTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        public GlossaryTreeTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        /// <summary>
        /// The main window on the repository holding the glossary (with its terms, or with none yet as a new one has), with the
        /// glossary opened in the lower tree by a double-click in the upper one.
        /// </summary>
        private static void WithGlossaryOpened(Action<ContainersMenuTreeList, ContentMenuTreeList> test, bool withTerms = true)
        {
            var termTypes = new List<GlossaryTermTypes>
            {
                new() { TermTypeId = 1, Title = "Business term", ListName = "Business terms", Sort = 1 },
                new() { TermTypeId = 2, Title = "Rule", ListName = "Rules", Sort = 2 },
            };
            TermForMenuObject Term(int id, string title, GlossaryTermTypes type) => new() { Id = id, DatabaseId = 4, Title = title, BaseName = title, ObjectType = "TERM", TypeId = type.TermTypeId, TypeTitle = type.Title };
            var terms = new List<TermForMenuObject> { Term(11, "Customer", termTypes[0]), Term(12, "Order", termTypes[0]), Term(13, "An order has one customer", termTypes[1]) };
            MainWindowTests.WithMainWindow(repository =>
            {
                repository.Setup(x => x.Glossary.GetDataForMenu()).Returns(new List<DocumentationForMenuObject> { new() { DatabaseId = 4, Name = "Business glossary", Title = "Business glossary", Class = "GLOSSARY" } });
                if (withTerms)
                    repository.Setup(x => x.Term.GetAllTermsForMenu()).Returns(terms);
                repository.Setup(x => x.GlossaryTermTypes.GetAll()).Returns(termTypes);
            }, (mainForm, containers, content) =>
            {
                // The term types, which the navigation's first load reads too (on a unit of work of its own, unanswered here).
                BrivitroDesktop.MainControl.ReloadTermTypes();
                MainWindowTests.Click(containers, "Business glossary", MouseButtons.Left);
                test(containers, content);
            });
        }

        /// <summary>A double-click on the glossary lists its term types with their terms in the lower tree.</summary>
        [Fact]
        public void Glossary_DoubleClicked_ListsItsTermTypesAndTerms()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_GLOSSARY");
            WithGlossaryOpened((containers, content) =>
            {
                Assert.Equal(new[] { "Business terms", "Customer", "Order", "Rules", "An order has one customer" }, content.GetNodeList().Select(x => x.Text));
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// The menus of the glossary, of a term type's folder and of a term add terms: the glossary's offers each term type,
        /// the folder's and the term's the folder's type.
        /// </summary>
        [Fact]
        public void Glossary_TermTypeFolder_AndTerm_RightClicked_ShowAddTermItems()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_GLOSSARY");
            WithGlossaryOpened((containers, content) =>
            {
                IEnumerable<BarItem> Items(MenuTreeList tree, string text)
                {
                    MainWindowTests.Click(tree, text, MouseButtons.Right);
                    var menu = MainWindowTests.MenuOf(tree);
                    menu.HidePopup();
                    return menu.ItemLinks.Select(x => x.Item).ToList();
                }

                // Enabled: the business glossary module grants the adding of entries (asked as Glossaries).
                var addEntry = Assert.IsType<BarSubItem>(Items(containers, "Business glossary").Single(x => x.Caption == "Add Entry"));
                Assert.True(addEntry.Enabled);
                Assert.Equal(new[] { "Business term", "Rule" }, addEntry.ItemLinks.Select(x => ((GlossaryTermTypes)x.Item.Tag).Title));
                Assert.Contains(Items(content, "Rules"), x => x.Caption == "Add rule" && x.Enabled);
                Assert.Contains(Items(content, "Customer"), x => x.Caption == "Add business term" && x.Enabled);
                Assert.Equal("", MainWindowTests.StoredErrors());
            });
        }

        /// <summary>
        /// A glossary with no terms yet leaves the lower tree empty: a right-click on its empty space shows the glossary's menu,
        /// which closes (as on Escape or a click outside it) with no node focused.
        /// </summary>
        [Fact]
        public void GlossaryWithoutTerms_MenuOfTheEmptyLowerTree_Closes()
        {
            using var licence = MainWindowTests.Licence("BUSINESS_GLOSSARY");
            WithGlossaryOpened((containers, content) =>
            {
                Assert.Empty(content.GetNodeList());
                // A press of the right button on the tree's empty space, where no node is.
                MainWindowTests.Click(content, 10, 10, MouseButtons.Right);
                var menu = MainWindowTests.MenuOf(content);
                Assert.Contains(menu.ItemLinks, x => x.Item.Caption == "Add Entry");

                menu.HidePopup();

                Assert.Equal("", MainWindowTests.StoredErrors());
            }, withTerms: false);
        }
    }
}
