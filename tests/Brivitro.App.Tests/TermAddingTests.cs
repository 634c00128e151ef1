using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Forms;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.Tools;
using Brivitro.App.Tools.UI;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Models;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Workflows;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// Terms added to the glossary "Business glossary" (its entries "Business term" and "Rule") behind a licence that grants
    /// the glossary: the Add Term form is filled in and the term goes to the repository.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class TermAddingTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        private static readonly GlossaryTermTypes[] TermTypes = { new() { TermTypeId = 1, Title = "Business term", ListName = "Business terms", Sort = 1 }, new() { TermTypeId = 2, Title = "Rule", ListName = "Rules", Sort = 2 } };

        public TermAddingTests()
        {
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose()
        {
            GeneralHandlingSupport.OverrideHandlingMethod = null;
        }

        /// <summary>
        /// The main window on a repository holding the glossary, its term "Customer" and a workflow for terms; the inserted
        /// terms are given the id 11.
        /// </summary>
        private static void WithGlossary(Action<Mock<Data.MetadataServer.IUnitOfWork>, MainForm, MenuTree.Controls.ContainersMenuTreeList, MenuTree.Controls.ContentMenuTreeList> test)
        {
            using var licence = MainWindowTests.Licence("BUSINESS_GLOSSARY");
            Mock<Data.MetadataServer.IUnitOfWork> repository = null;
            MainWindowTests.WithMainWindow(reads =>
            {
                repository = reads;
                reads.Setup(x => x.Glossary.GetDataForMenu()).Returns(new List<DocumentationForMenuObject> { new() { DatabaseId = 4, Name = "Business glossary", Title = "Business glossary", Class = "GLOSSARY" } });
                reads.Setup(x => x.GlossaryTermTypes.GetAll()).Returns(TermTypes);
                reads.Setup(x => x.Term.GetAllTermsForMenu()).Returns(new List<TermForMenuObject> { new() { Id = 10, DatabaseId = 4, Title = "Customer", BaseName = "Customer", ObjectType = "TERM", TypeId = 1, TypeTitle = "Business term" } });
                reads.Setup(x => x.Workflow.GetAllWorkflowModels()).Returns(new List<WorkflowModel> { new() { WorkflowId = 1, Name = "Terms" } });
                reads.Setup(x => x.WorkflowStatus.GetAllStatusModels()).Returns(new List<WorkflowStatusModel> { new() { WorkflowId = 1, WorkflowStatusId = 5, Name = "Draft", Sort = 1 } });
                reads.Setup(x => x.WorkflowCategoryTypes.GetAllWorkflowCategoryTypeModels()).Returns(new List<WorkflowCategoryTypeModel> { new() { WorkflowId = 1, CategoryType = WorkflowCategoryTypeEnum.WorkflowCategoryType.GlossaryTerm } });
                reads.Setup(x => x.Term.Insert(It.IsAny<GlossaryTerms>())).Callback((GlossaryTerms term) => term.TermId = 11);
                reads.Setup(x => x.Term.GetTermForMenu(11)).Returns(new TermForMenuObject { Id = 11, DatabaseId = 4, Title = "Invoice", BaseName = "Invoice", ObjectType = "TERM", TypeId = 1, TypeTitle = "Business term" });
            }, (mainForm, containers, content) => test(repository, mainForm, containers, content));
        }

        /// <summary>Runs the adding, filling the modal Add Term form's title and pressing its Add button.</summary>
        private static List<string> AddInvoice(MainForm mainForm, Action add)
        {
            var forms = new List<string>();
            using var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.OfType<AddTermForm>().Where(x => x.Visible && x.Modal).ToList())
                {
                    forms.Add(form.Text);
                    form.Controls.OfType<TextEdit>().Single(x => x.Name == "titleTextEdit").Text = "Invoice";
                    form.Controls.OfType<SimpleButton>().Single(x => x.Name == "addSimpleButton").PerformClick();
                }
            };
            add();
            return forms;
        }

        /// <summary>
        /// The ribbon's Home > Term > "Business term" with the glossary open inserts a term titled Invoice of that type into
        /// the glossary, with the default status of the terms' workflow.
        /// </summary>
        [Fact]
        public void RibbonsTermItem_AddsATermToTheOpenGlossary()
        {
            WithGlossary((repository, mainForm, containers, content) =>
            {
                MainWindowTests.Click(containers, "Business glossary", MouseButtons.Left);
                mainForm.SetAddTermDropDownMenu(true, true);
                var termMenu = mainForm.Controls.OfType<UserControls.Base.BaseRibbonControl>().Single().Items.OfType<BarSubItem>().Single(x => x.Caption == "Term");
                var businessTerm = termMenu.ItemLinks.Select(x => x.Item).OfType<BarButtonItem>().Single(x => x.Tag == TermTypes[0]);

                Assert.Equal(new[] { "Add Term" }, AddInvoice(mainForm, () => businessTerm.PerformClick()));

                Assert.Equal("", MainWindowTests.StoredErrors());
                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.DatabaseId == 4 && t.ParentId == null && t.TypeId == 1 && t.WorkflowStatusId == 5)));
            });
        }

        /// <summary>
        /// The adding of the glossary tree's menus, under a term type's folder (here of "Rule") and under a term, inserts the
        /// term into the glossary, at its top and as the term's child; the nodes are those the trees build.
        /// </summary>
        [Fact]
        public void TermTypeFolderAndTerm_AddATermUnderThem()
        {
            WithGlossary((repository, mainForm, containers, content) =>
            {
                MainWindowTests.Click(containers, "Business glossary", MouseButtons.Left);
                var glossary = containers.GetAllGlossaryNodes().Single();
                var rules = new FolderDBTreeNode(TermTypes[1]) { ParentNode = glossary };
                var customer = new TermDBTreeNode(new TermForMenuObject { Id = 10, DatabaseId = 4, Title = "Customer", BaseName = "Customer", ObjectType = "TERM", TypeId = 1 },
                    (DocumentationForMenuObject)glossary.ProgressObject) { ParentNode = new FolderDBTreeNode(TermTypes[0]) { ParentNode = glossary } };
                // The adding manager of the window's scope, which the menu items call.
                var scope = (ILifetimeScope)typeof(UserControls.WindowControls.MetadataEditorUserControl)
                    .GetField("lifetimeScope", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(BrivitroDesktop.MainControl);
                var adding = scope.Resolve<UserControls.WindowControls.MetadataEditorUserControlFeatures.IObjectsAddingManager>();

                Assert.Equal(new[] { "Add Term" }, AddInvoice(mainForm, () => adding.AddGlossaryEntryFromNode(mainForm, rules, out _, null, TermTypes[1])));
                Assert.Equal(new[] { "Add Term" }, AddInvoice(mainForm, () => adding.AddGlossaryEntryFromNode(mainForm, customer, out _, null, TermTypes[0])));

                Assert.Equal("", MainWindowTests.StoredErrors());
                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.DatabaseId == 4 && t.ParentId == null && t.TypeId == 2)));
                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.DatabaseId == 4 && t.ParentId == 10 && t.TypeId == 1)));
            });
        }

        /// <summary>
        /// The "Bulk add Terms" item of the menu that the lower tree builds for the glossary's "Business terms" folder opens
        /// the Add Terms form; the rows pasted, checked and added go to the repository as terms of the type named, in that glossary.
        /// </summary>
        [Fact]
        public void TermTypeFolder_BulkAddTerms_AddsThePastedTerms()
        {
            WithGlossary((repository, mainForm, containers, content) =>
            {
                repository.Setup(x => x.GlossaryTermTypes.GetTermTypes()).Returns(TermTypes.Select(x => new Model.Data.Glossary.TermTypeObject { TermTypeId = x.TermTypeId, Title = x.Title }).ToList());
                repository.Setup(x => x.GlossaryTermTypes.GetDefaultTermTypeId()).Returns(1);
                // The term types and custom fields (none), which the navigation's first load reads too (on a unit of work of its
                // own, unanswered here).
                var customFields = new Mock<Data.MetadataServer.CustomFieldDB>(null, null);
                customFields.Setup(x => x.GetCustomFields(It.IsAny<int?>(), It.IsAny<bool?>())).Returns(new List<Model.Data.CustomFields.CustomFieldObject>());
                repository.Setup(x => x.CustomField).Returns(customFields.Object);
                BrivitroDesktop.MainControl.ReloadTermTypes();
                BrivitroDesktop.MainControl.LoadCustomFields();
                MainWindowTests.Click(containers, "Business glossary", MouseButtons.Left);
                MainWindowTests.Click(content, "Business terms", MouseButtons.Right);
                var menu = MainWindowTests.MenuOf(content);
                var bulkAdd = menu.ItemLinks.Select(x => x.Item).OfType<BarButtonItem>().Single(x => x.Caption == "Bulk add Terms");
                menu.HidePopup();

                // The form is modal: it is filled from the message loop that it runs, as a user pastes, checks and adds.
                var forms = new List<string>();
                using var timer = new Timer { Interval = 100, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.OfType<AddBulkTermsForm>().Where(x => x.Visible && x.Modal).ToList())
                    {
                        forms.Add(form.Text);
                        form.Controls.OfType<MemoEdit>().Single().Text = "Invoice\tBusiness term";
                        form.Controls.OfType<SimpleButton>().Single(x => x.Name == "checkSimpleButton").PerformClick();
                        form.Controls.OfType<SimpleButton>().Single(x => x.Name == "addSimpleButton").PerformClick();
                    }
                };
                bulkAdd.PerformClick();

                Assert.Equal(new[] { "Add Terms" }, forms);
                Assert.Equal("", MainWindowTests.StoredErrors());
                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.DatabaseId == 4 && t.ParentId == null && t.TypeId == 1 && t.WorkflowStatusId == 5)));
            });
        }

        /// <summary>Inserts the checked rows of the Add Terms form into the glossary, as its Add button does.</summary>
        private static void BulkInsert(Mock<Data.MetadataServer.IUnitOfWork> repository, MainForm mainForm, params BulkTermModel[] rows)
        {
            repository.Setup(x => x.GlossaryTermTypes.GetTermTypes()).Returns(TermTypes.Select(x => new Model.Data.Glossary.TermTypeObject { TermTypeId = x.TermTypeId, Title = x.Title }).ToList());
            repository.Setup(x => x.GlossaryTermTypes.GetDefaultTermTypeId()).Returns(1);
            var workflows = new Mock<IWorkflowsDataController>();
            workflows.Setup(x => x.GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Term, null)).Returns(new WorkflowStatusObject(new WorkflowStatusModel { WorkflowId = 1, WorkflowStatusId = 5, Name = "Draft" }));
            repository.Setup(x => x.CustomField).Returns(new Mock<Data.MetadataServer.CustomFieldDB>(null, null).Object);
            foreach (var row in rows)
                row.CustomFields = new CustomFieldContainer(SharedObjectTypeEnum.ObjectType.Term, null, null) { CustomFieldsData = new CustomFieldDefinition[0] };
            new BulkTermInserter(repository.Object, workflows.Object, 4, rows.ToList(), Mock.Of<IHistoryInserterService>()).InsertTerms(mainForm);
        }

        /// <summary>
        /// A parent row listed after its child, with a blank description, is stored with no description, as the other rows are.
        /// </summary>
        [Fact]
        public void BulkInsert_ParentListedAfterItsChild_StoresItsBlankDescriptionAsNone()
        {
            WithGlossary((repository, mainForm, containers, content) =>
            {
                var parent = new BulkTermModel { EntryTitle = "Document", EntryType = "Business term", DescriptionHtml = "<p> </p>", DescriptionPlain = " " };
                BulkInsert(repository, mainForm, new BulkTermModel { EntryTitle = "Invoice", EntryType = "Business term", ParentInBulkList = parent }, parent);

                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Document" && t.ParentId == null && t.Description == null && t.DescriptionPlain == null)));
                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.ParentId == 11)));
            });
        }

        /// <summary>
        /// In the dark skin, a pasted row's description, which is plain text only, is stored.
        /// </summary>
        [Fact]
        public void BulkInsert_InTheDarkSkin_StoresThePastedDescription()
        {
            WithGlossary((repository, mainForm, containers, content) =>
            {
                SkinsManager.SetSkin(SkinsManager.DarkSkin);
                try
                {
                    BulkInsert(repository, mainForm, new BulkTermModel { EntryTitle = "Invoice", EntryType = "Business term", DescriptionPlain = "Sent to customers" });
                }
                finally
                {
                    SkinsManager.SetSkin(SkinsManager.DefaultSkin);
                }

                repository.Verify(x => x.Term.Insert(It.Is<GlossaryTerms>(t => t.Title == "Invoice" && t.DescriptionPlain == "Sent to customers")));
            });
        }
    }
}
