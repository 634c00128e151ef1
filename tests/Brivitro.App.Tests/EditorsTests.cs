/*
 * Each test drives a menu editor or dialog in-process against a repository that never answers, and
 * confirms the editor reached the repository by finding the connection failure in what the general
 * handler stored. xUnit makes a new instance for every test, so the constructor starts the program
 * behind the licence each time, and Dispose clears the static handling override afterwards.
 * Membership in the StaticData collection makes these tests run one after another over the shared
 * static state. StoredError demands exactly one stored HandlingResult, so each test must trigger
 * exactly one handled error. AddGlossary is the exception: it throws, and its test asserts on the
 * exception text instead.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Databases.Services;
using Brivitro.App.Common;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.GlossaryEntriesTypes;
using Brivitro.App.GlossaryEntriesTypes.Forms;
using Brivitro.App.GlossaryEntriesTypes.Models;
using Brivitro.App.GlossaryEntriesTypes.Presenters;
using Brivitro.App.GlossaryEntriesTypes.Services;
using Brivitro.App.ImportDescriptions.Tools;
using Brivitro.App.MenuTree;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.PanelControls.BaseControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.CustomControls;
using Brivitro.Model.Data.Documentations;
using Brivitro.Shared.Enums;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraEditors;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The editors and dialogs the tree menus open, begun behind the licence on a repository that nothing answers (port 1
    /// of this machine): each goes as far as the repository and reports the server it cannot reach.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class EditorsTests : IDisposable
    {
        /// <summary>
        /// A fragment of the connection-failure text. It is matched with Contains against error
        /// details, stack traces or exception text, so the rest of the message is free to vary.
        /// </summary>
        private const string Unreachable = "establishing a connection to SQL Server";

        public EditorsTests()
        {
            // This runs before every test because xUnit creates a fresh instance of the class for
            // each one.
            MainWindowTests.BeginBehindTheLicence();
        }

        public void Dispose()
        {
            // Clears the static override so that a later test in the collection does not start
            // with it still set.
            GeneralHandlingSupport.OverrideHandlingMethod = null;
        }

        /// <summary>A tree node of the given kind.</summary>
        internal class Node : DBTreeNode
        {
            /// <summary>
            /// Only the object type is fixed here; each test sets Id, ContainerId, BaseName or
            /// Title through an initializer as its scenario needs.
            /// </summary>
            public Node(SharedObjectTypeEnum.ObjectType objectType) => ObjectType = objectType;
        }

        /// <summary>
        /// Single throws when no result or several results were stored, so calling this also
        /// asserts that exactly one error was handled.
        /// </summary>
        private static Tools.Exceptions.HandlingResult StoredError() =>
            GeneralHandlingSupport.StoredHandlingResults.OfType<Tools.Exceptions.HandlingResult>().Single();

        /// <summary>
        /// Report nodes expect the same designer as Table nodes. Each case checks that the named
        /// designer appears in the failing stack trace.
        /// </summary>
        [Theory]
        [InlineData(SharedObjectTypeEnum.ObjectType.Table, "TableDesigner")]
        [InlineData(SharedObjectTypeEnum.ObjectType.Report, "TableDesigner")]
        [InlineData(SharedObjectTypeEnum.ObjectType.Procedure, "ProcedureDesigner")]
        [InlineData(SharedObjectTypeEnum.ObjectType.Lookup, "LookupDesigner")]
        public void DesigningTheOpenedObject_OpensItsDesigner_WhichReadsItFromTheRepository(SharedObjectTypeEnum.ObjectType objectType, string designer)
        {
            using var scope = MainWindowTests.ScopeWithoutSettings();
            var mainControl = scope.Resolve<IMetadataEditorUserControl>();
            // Opening the node first makes it the selected object that DesignSelectedObject then
            // acts on.
            scope.Resolve<OpenedObjectViewer>().Open(new Node(objectType) { Id = 7, ContainerId = 3, BaseName = "orders" });

            mainControl.DesignSelectedObject();

            var error = StoredError();
            Assert.Contains(Unreachable, error.Details);
            // The designer's name must appear in the failure's stack trace, which proves the read
            // that failed was that designer's own.
            Assert.Contains(designer, error.Exception.StackTrace);
            // No BaseXtraForm is left open, so a designer whose read fails is never shown.
            Assert.Empty(Application.OpenForms.OfType<BaseXtraForm>());
        }

        [Fact]
        public void EditingTheCustomFields_ReadsThemFromTheRepository()
        {
            using var scope = MainWindowTests.ScopeWithoutSettings();

            scope.Resolve<IMetadataEditorUserControl>().EditCustomFields();

            var error = StoredError();
            Assert.Contains(Unreachable, error.Details);
            Assert.Contains(nameof(CustomFieldsForm), error.Exception.StackTrace);
        }

        [Fact]
        public void AddingAGlossary_AddsAContainerInTheRepository()
        {
            using var scope = MainWindowTests.ScopeWithoutSettings();
            var mainControl = scope.Resolve<IMetadataEditorUserControl>();

            // AddGlossary lets the failure escape instead of storing it. ThrowsAny accepts any
            // exception type, and ToString includes inner exceptions, so the fragment is found
            // wherever it is nested.
            var exception = Assert.ThrowsAny<Exception>(() => mainControl.AddGlossary());

            Assert.Contains(Unreachable, exception.ToString());
        }

        [Fact]
        public void CopyingDescriptions_CopiesTheDocumentationIntoTheOneChosen()
        {
            var source = new Node(SharedObjectTypeEnum.ObjectType.Database) { Id = 1, Title = "Sales" };
            // The first destination has the same database id (1) as the source node.
            var destinations = new[] { new DocumentationForMenuObject { DatabaseId = 1, Title = "Sales" }, new DocumentationForMenuObject { DatabaseId = 2, Title = "Sales copy" } };
            using var form = new CopyDescriptionsForm(null, source, destinations, new DatabaseCopyService(StaticData.UnitOfWork));
            var destinationComboBox = form.Controls.OfType<ComboBox>().Single();
            // Only the second destination is listed: the entry with the source's own database id
            // is left out, so a documentation is never offered as its own copy target.
            Assert.Equal(new object[] { destinations[1] }, destinationComboBox.Items.Cast<object>());

            // Index 0 is the only item, "Sales copy".
            destinationComboBox.SelectedIndex = 0;
            form.Show();
            // The copy reaches the unreachable repository. The failure is stored rather than
            // thrown, and the form is not closed with OK.
            form.Controls.OfType<SimpleButton>().Single(x => x.Text == "Copy").PerformClick();

            Assert.Contains(Unreachable, StoredError().Details);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void LoadingDescriptions_ReadsTheRowsInTheFieldsOrder_AndMatchesThemInTheRepository()
        {
            var database = new Node(SharedObjectTypeEnum.ObjectType.Database) { Id = 3, Title = "Sales" };
            // Only the database node is supplied; the other collaborators are null because loading
            // rows does not use them in this test.
            using var form = new ImportDescriptionsForm(null, database, null, null);

            // The tables' identifying columns, then the description (the field chosen first); a header row.
            form.LoadRows("Schema;Table name;Description\nsales;orders;\"Orders; one a line\"\n");

            // The header row is skipped, leaving one data row. Its quoted cell keeps its
            // semicolon, so the row splits into three fields rather than four.
            var row = Assert.IsType<TableImportDataModel>(Assert.Single(form.Rows));
            Assert.Equal(("sales", "orders", "Orders; one a line"), (row.Schema, row.TableName, row.Description.OverwriteValue));
            // The row stays invalid because matching it against the repository fails, and that
            // failure is the one stored error.
            Assert.False(row.IsValid);
            Assert.Contains(Unreachable, StoredError().Details);
        }

        [Fact]
        public void ViewingAFieldsHistory_ReadsItFromTheRepository()
        {
            // The panel needs only a current node of type Table with Id 7 to look up a field's
            // history.
            using var panel = new BasePanelControl { CurrentNode = new Node(SharedObjectTypeEnum.ObjectType.Table) { Id = 7 } };

            panel.ViewHistoryForField("title");

            Assert.Contains(Unreachable, StoredError().Details);
        }

        [Fact]
        public void ATermMadeFromAColumn_IsLinkedToItsTable_WithTheColumnAsElement()
        {
            // A column with id 12 that belongs to table 7.
            var column = new ColumnRow { Id = 12, TableId = 7, TableType = "TABLE", Name = "customer_id", Description = "Who ordered" };

            var definition = new ObjectDefinition(column);
            definition.RetrieveDescriptions();

            Assert.Equal((SharedObjectTypeEnum.ObjectType?)SharedObjectTypeEnum.ObjectType.Column, definition.ObjectType);
            // The definition points at the table (object 7 of type TABLE) and names the column as
            // its element (12 of type COLUMN), carrying over the column's description.
            Assert.Equal(((int?)7, "TABLE", (int?)12, "COLUMN", "Who ordered"),
                (definition.ObjectId, definition.ObjectTypeString, definition.ElementId, definition.ElementTypeString, definition.Description));
        }

        [Fact]
        public void ClosingAnEditedGlossaryEntryType_SavedWithYes_OnATitleInUse_KeepsTheEditorOpen()
        {
            // The configuration's rows: a blank one just added, the one edited and another.
            var edited = new GlossaryEntryTypeRow { TypeId = 1, Title = "Metric", ListName = "Metrics", IconId = 2 };
            // The blank row and the row titled "Rule" are the ones the edited entry is validated
            // against.
            var rows = new[] { new GlossaryEntryTypeRow(), edited, new GlossaryEntryTypeRow { TypeId = 2, Title = "Rule", ListName = "Rules", IconId = 3 } };
            var messageBoxes = new Mock<IGeneralMessageBoxesService>();
            // Every Yes/No/Cancel question is answered Yes, so closing with unsaved changes
            // chooses to save.
            messageBoxes.Setup(x => x.ShowQuestion(It.IsAny<string>(), It.IsAny<string>(), MessageBoxButtons.YesNoCancel, It.IsAny<IBaseView>()))
                .Returns(new GeneralMessageBoxesHandling.HandlingDialogResult(null, DialogResult.Yes));
            using var view = new GlossaryEntryTypeEditorView();
            var presenter = new GlossaryEntryTypeEditorPresenter(view, messageBoxes.Object, new GlossaryEntryTypeValidator());
            presenter.SetParameters(edited, rows);
            view.Show();

            // "Rule" is the title the third row already uses.
            view.Controls.Find(Consts.TITLE_FIELD, true).Single().Text = "Rule";

            // As the editor's closing asks: the save fails on the title in use, so the editor stays with what was typed and
            // the row keeps its title.
            Assert.False(presenter.Close());
            // The view holds the typed title while the row passed in keeps "Metric", so the failed
            // save leaves the caller's row unchanged.
            Assert.Equal("Rule", view.GlossaryEntryType.Title);
            Assert.Equal("Metric", edited.Title);
            Assert.False(presenter.DataSaved);
        }

        [Fact]
        public void SavingANewLookup_WithAValueNotYetTyped_AsksForTheValues()
        {
            // Container id 3 and its title are given; the other collaborators are null.
            using var form = new DesignLookupForm(null, 3, "Sales", null, null, null, null, null);
            form.Show();
            form.Controls.Find("nameTextEdit", true).Single().Text = "countries";

            // Adding a value row without typing into it leaves an empty value, which the save's
            // check rejects.
            form.Controls.OfType<SimpleButton>().Single(x => x.Text == "Add value").PerformClick();
            form.Controls.OfType<SimpleButton>().Single(x => x.Text == "Save").PerformClick();

            var message = StoredError();
            // The message is stored with no exception, so it is a validation message rather than a
            // failure, and the form is not closed with OK.
            Assert.Equal("Values must not be empty or repeated.", message.Message);
            Assert.Null(message.Exception);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void HandlingAnErrorWithNoOwner_ReportsThatError()
        {
            var error = new InvalidOperationException("The diagram could not be copied.");

            // As the ERD duplication reports its failure.
            new GeneralMessageBoxesService().Handle(error, "Error while duplicating ERD diagram.", null);

            // With a null owner, the handler still routes the error to the stored results, keeping
            // the very same exception instance.
            Assert.Same(error, StoredError().Exception);
        }
    }
}
