using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.App.UserControls.Columns;
using Brivitro.App.UserControls.ObjectInfo;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.App.UserControls.PanelControls.Appearance;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.Shared.Enums;
using DevExpress.XtraTab;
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

        private static Control[] Find(Control control) => control.Controls.Cast<Control>().SelectMany(x => Find(x).Prepend(x)).ToArray();

        /// <summary>The main window as the start form opens it after a sign-in.</summary>
        private static MainForm OpenMainWindow(out ILifetimeScope scope)
        {
            MainWindowTests.BeginBehindTheLicence();
            scope = MainWindowTests.ScopeWithoutSettings();
            var presenter = scope.Resolve<Forms.Tools.IPresenterProvider>().GetPresenter<Presenters.IMainFormPresenter, IMainForm>().Value;
            presenter.SetFormParameters(BrivitroDesktopController.Container.Resolve<StartForm>(), scope.Resolve<Tools.URLProtocol.IUrlProtocolService>());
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
    }
}
