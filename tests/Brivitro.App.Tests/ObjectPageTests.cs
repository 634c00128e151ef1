using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.App.UserControls.Columns;
using Brivitro.App.UserControls.LookupValues;
using Brivitro.App.UserControls.ObjectInfo;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Model.Data.Lookups;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The page of a node opened in the main window's tree, begun behind the licence on a repository that nothing answers
    /// (port 1 of this machine).
    /// </summary>
    [Collection(nameof(StaticData))]
    public class ObjectPageTests : IDisposable
    {
        public void Dispose() => GeneralHandlingSupport.OverrideHandlingMethod = null;

        internal static Control[] Find(Control control) => control.Controls.Cast<Control>().SelectMany(x => Find(x).Prepend(x)).ToArray();

        /// <summary>
        /// The main window as the start form opens it after a sign-in; the start form hands the program its container's unit
        /// of work, the signed-in one or one on the given repository.
        /// </summary>
        private static MainForm OpenMainWindow(out ILifetimeScope scope, Data.MetadataServer.IUnitOfWork repository = null)
        {
            MainWindowTests.BeginBehindTheLicence();
            var startForm = repository == null ? BrivitroDesktopController.Container.Resolve<StartForm>() : MainWindowTests.StartOn(repository);
            scope = MainWindowTests.ScopeWithoutSettings();
            var presenter = scope.Resolve<Forms.Tools.IPresenterProvider>().GetPresenter<Presenters.IMainFormPresenter, IMainForm>().Value;
            presenter.SetFormParameters(startForm, scope.Resolve<Tools.URLProtocol.IUrlProtocolService>());
            var mainForm = (MainForm)presenter.GetView();
            mainForm.Show();
            return mainForm;
        }

        /// <summary>Opens a node of the given kind in the content tree, as a click on it does.</summary>
        private static ObjectPageUserControl OpenNode(MainForm mainForm, SharedObjectTypeEnum.ObjectType objectType)
        {
            var tree = Find(mainForm).OfType<ContentMenuTreeList>().Single();

            Assert.True(tree.LoadAndOpenNode(tree.AppendNode(new EditorsTests.Node(objectType) { Id = 7, ContainerId = 3, BaseName = "orders", Title = "Orders" }, null)));

            var page = Find(mainForm).OfType<ObjectPageUserControl>().Single();
            Assert.Same(page, BrivitroDesktop.MainControl.GetVisibleUserControl());
            return page;
        }

        [Theory]
        [InlineData(SharedObjectTypeEnum.ObjectType.Table, typeof(ColumnsUserControl))]
        [InlineData(SharedObjectTypeEnum.ObjectType.Lookup, typeof(XtraTabControl))]
        [InlineData(SharedObjectTypeEnum.ObjectType.Domain, typeof(DomainLinkableSummaryUserControl))]
        public void OpeningANodeInTheTree_ShowsItsPageWithItsTabs_WhoseReadIsReported(SharedObjectTypeEnum.ObjectType objectType, Type tabOfItsType)
        {
            using var mainForm = OpenMainWindow(out var scope);
            using var _ = scope;

            var page = OpenNode(mainForm, objectType);

            Assert.Single(Find(page).OfType<ObjectInfoUserControl>());
            Assert.Single(Find(page), tabOfItsType.IsInstanceOfType);
            var pageError = GeneralHandlingSupport.StoredHandlingResults.OfType<Tools.Exceptions.HandlingResult>()
                .Single(x => x.Exception?.StackTrace?.Contains(nameof(ObjectPageUserControl.ReadObject)) == true);
            Assert.Contains("establishing a connection to SQL Server", pageError.Details);
        }

        /// <summary>A lookup page's Approved tab counts the value its repository holds as approved.</summary>
        [Fact]
        public void LookupsApprovedTab_CountsTheApprovedValueRead()
        {
            var repository = new Mock<Data.MetadataServer.IUnitOfWork> { DefaultValue = DefaultValue.Mock };
            repository.Setup(x => x.LookupValues.GetByLookupId(7)).Returns(new List<LookupValueObject> { new() { Id = 1, LookupId = 7, Value = "PL", ValueStatus = LookupValueStatusEnum.LookupValueStatus.Approved } });
            using var mainForm = OpenMainWindow(out var scope, repository.Object);
            using var _ = scope;
            var approved = Find(OpenNode(mainForm, SharedObjectTypeEnum.ObjectType.Lookup)).OfType<ApprovedLookupValuesUserControl>().Single();

            // As the page reads them after the lookup (its read stops at the custom fields, which the trees did not load).
            approved.LookupValuesDataSourceController.RefreshLookupValues(7, false, false, false, false, null, null);

            Assert.Equal("Approved (1)", approved.Parent.Text);
        }

        [Fact]
        public void ChangingToTheColumnsTab_SelectsIt()
        {
            using var mainForm = OpenMainWindow(out var scope);
            using var _ = scope;
            var columns = Find(OpenNode(mainForm, SharedObjectTypeEnum.ObjectType.Table)).OfType<ColumnsUserControl>().Single();
            Assert.False(columns.ParentDocument.IsActive);

            // As the navigation asks for an element's tab.
            ((ITabChangable)BrivitroDesktop.MainControl.GetVisibleUserControl()).ChangeTab(SharedObjectTypeEnum.ObjectType.Column);

            Assert.True(columns.ParentDocument.IsActive);
        }

        [Fact]
        public void ChangingACellOfARowOtherThanTheFocusedOne_MarksThatRowForSaving()
        {
            using var mainForm = OpenMainWindow(out var scope);
            using var _ = scope;
            var columns = Find(OpenNode(mainForm, SharedObjectTypeEnum.ObjectType.Table)).OfType<ColumnsUserControl>().Single();
            var rows = new BindingList<ColumnRow> { new() { Id = 1, Name = "id" }, new() { Id = 2, Name = "customer_id" } };
            columns.GridView.GridControl.DataSource = rows;
            columns.GridView.FocusedRowHandle = 0;

            // As a bulk change writes the value into each row chosen.
            columns.GridView.SetRowCellValue(1, nameof(ColumnRow.Description), "Who ordered");

            Assert.Equal((ManagingRowsEnum.ManagingRows.Unchanged, ManagingRowsEnum.ManagingRows.Modified), (rows[0].RowState, rows[1].RowState));
        }

        /// <summary>
        /// Behind the licence, on the repository as a commands run sets it up: a column update that its server refuses
        /// is reported as a failure, with and without data links.
        /// </summary>
        [Fact]
        public void SavingColumnsThatTheRepositoryRefuses_ReportsTheFailure()
        {
            try
            {
                CommandsFileTests.UseUnreachableRepository();
                var row = new ColumnRowSummary { Id = 1, Name = "id", CustomFields = new CustomFieldContainer(null) { CustomFieldsData = Array.Empty<CustomFieldDefinition>() } };
                row.SetModified();

                Assert.False(StaticData.UnitOfWork.Column.UpdateColumns(new ColumnRow[] { row }, new(), new(), null));
                Assert.False(StaticData.UnitOfWork.Column.UpdateColumnsWithDataLinks(new[] { row }, new(), new(), null));
                Assert.Equal(ManagingRowsEnum.ManagingRows.Modified, row.RowState);
            }
            finally
            {
                CommandsFileTests.ForgetRepository();
            }
        }

        private sealed class Info : ObjectInfoUserControl
        {
            public void AddHistoryButton(ButtonEdit buttonEdit) => AddHistoryButtonForTextEdit(buttonEdit);
        }

        /// <summary>An editor with its own button, which has no tag.</summary>
        private sealed class Edit : ButtonEdit
        {
            public Edit() => Properties.Buttons.Add(new EditorButton());

            public void Enter() => OnMouseEnter(EventArgs.Empty);
        }

        [Fact]
        public void MouseOverAnEditorWithAnUntaggedButton_ShowsItsHistoryButton()
        {
            using var info = new Info();
            using var edit = new Edit();
            info.AddHistoryButton(edit);

            edit.Enter();

            Assert.True(edit.Properties.Buttons[1].Visible);
        }

        [Fact]
        public void ClickingAnUntaggedButtonOfAnEditorWithAHistoryButton_ReportsNoError()
        {
            GeneralHandlingSupport.OverrideHandlingMethod = Brivitro.Import.Interfaces.Exceptions.HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY;
            GeneralHandlingSupport.ClearStoredHandlingResults();
            using var info = new Info();
            using var edit = new Edit();
            info.AddHistoryButton(edit);

            edit.PerformClick(edit.Properties.Buttons[0]);

            Assert.Empty(GeneralHandlingSupport.StoredHandlingResults);
        }
    }
}
