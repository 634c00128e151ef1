using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
using Microsoft.EntityFrameworkCore;
using Moq;
using Xunit;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The main window as the start form builds it after a sign-in, begun behind the licence: the program's container,
    /// a repository on SQL Server that nothing answers (port 1 of this machine), error dialogs stored instead of shown.
    /// </summary>
    [Collection(nameof(StaticData))]
    public class MainWindowTests : IClassFixture<XvfbDisplay>, IDisposable
    {
        private const string Repository = "Server=127.0.0.1,1;Database=BrivitroRepo;User Id=sa;Password=x;Connect Timeout=2;TrustServerCertificate=true";
        private readonly StartForm startForm;

        public MainWindowTests()
        {
            startForm = BeginBehindTheLicence();
        }

        /// <summary>The program's statics and container as a sign-in to the unreachable repository leaves them.</summary>
        internal static StartForm BeginBehindTheLicence()
        {
            GeneralHandlingSupport.OverrideHandlingMethod = HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY;
            GeneralHandlingSupport.ClearStoredHandlingResults();
            BrivitroDesktopController.RegisterServices();
            return SignIn(Repository);
        }

        /// <summary>
        /// The start form, which hands its unit of work to the program, and the sign-in's own step on the repository; its
        /// server does not answer.
        /// </summary>
        internal static StartForm SignIn(string repository, ILifetimeScope container = null)
        {
            var startForm = (container ?? BrivitroDesktopController.Container).Resolve<StartForm>();
            using var signIn = startForm.GetLoginForm();
            Assert.ThrowsAny<Exception>(() => signIn.OpenRepository(repository));
            return startForm;
        }

        /// <summary>The program's container on the given repository.</summary>
        internal static IContainer ContainerOn(Data.MetadataServer.IUnitOfWork repository)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new AutofacModule());
            builder.RegisterInstance(repository).ExternallyOwned();
            return builder.Build();
        }

        /// <summary>The start form of the program's container on the given repository, which hands it to the program.</summary>
        internal static StartForm StartOn(Data.MetadataServer.IUnitOfWork repository) => ContainerOn(repository).Resolve<StartForm>();

        /// <summary>A scope of the program's container whose services find no settings when they are built.</summary>
        internal static ILifetimeScope ScopeWithoutSettings() => BrivitroDesktopController.Container.BeginLifetimeScope(builder => builder.Register(c =>
        {
            var unitOfWork = DispatchProxy.Create<Data.MetadataServer.IUnitOfWork, WithoutSettings>();
            ((WithoutSettings)(object)unitOfWork).Repository = StaticData.UnitOfWork;
            return unitOfWork;
        }).As<Data.MetadataServer.IUnitOfWork>());

        public void Dispose()
        {
            GeneralHandlingSupport.OverrideHandlingMethod = null;
        }

        /// <summary>The repository, with an empty settings table (its reads answer null).</summary>
        public class WithoutSettings : DispatchProxy
        {
            public object Repository { get; set; }

            protected override object Invoke(MethodInfo method, object[] args)
            {
                // The repository itself belongs to StaticData, whoever disposes this.
                if (Repository == null || method.Name == nameof(IDisposable.Dispose))
                    return null;
                if (method.Name == "get_" + nameof(Data.MetadataServer.IUnitOfWork.Configuration))
                    return Create<global::Brivitro.Data.DataAccess.LocalDatabase.Repositories.IConfigurationRepository, WithoutSettings>();
                try
                {
                    return method.Invoke(Repository, args);
                }
                catch (TargetInvocationException exception)
                {
                    ExceptionDispatchInfo.Throw(exception.InnerException);
                    throw;
                }
            }
        }

        /// <summary>A repository's reads answered empty: its lists empty, its parts mocks that answer so too.</summary>
        private class EmptyReads : LookupOrFallbackDefaultValueProvider
        {
            public EmptyReads() => Register(typeof(List<>), (type, mock) => Activator.CreateInstance(type));

            protected override object GetFallbackDefaultValue(Type type, Mock mock)
            {
                if (!type.IsInterface)
                    return base.GetFallbackDefaultValue(type, mock);
                var part = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type));
                part.DefaultValueProvider = this;
                return part.Object;
            }
        }

        internal static string StoredErrors() => string.Join("\n", GeneralHandlingSupport.StoredHandlingResults.OfType<Tools.Exceptions.HandlingResult>().Select(x => x.Details));

        [Fact]
        public void MainWindow_OpensWithItsTreesRibbonAndSearch_AndReportsTheRepositoryItCannotReach()
        {
            // CreateMainForm's steps, in a scope whose services find no settings (history's kill switch...) when they are
            // built; everything else they read goes to the unreachable server.
            using var scope = ScopeWithoutSettings();
            var presenter = scope.Resolve<Forms.Tools.IPresenterProvider>().GetPresenter<Presenters.IMainFormPresenter, IMainForm>().Value;
            presenter.SetFormParameters(startForm, scope.Resolve<Tools.URLProtocol.IUrlProtocolService>());
            using var mainForm = (MainForm)presenter.GetView();
            mainForm.Show();
            for (var started = DateTime.UtcNow; GeneralHandlingSupport.StoredHandlingResults.Count == 0 && DateTime.UtcNow - started < TimeSpan.FromSeconds(30);)
            {
                Application.DoEvents();
            }

            Control[] Find(Control control) => control.Controls.Cast<Control>().SelectMany(x => Find(x).Prepend(x)).ToArray();
            var controls = Find(mainForm);
            Assert.Single(controls.OfType<ContainersMenuTreeList>());
            Assert.Single(controls.OfType<ContentMenuTreeList>());
            Assert.Contains(BrivitroDesktop.SearchPanel, controls);
            Assert.Same(BrivitroDesktop.MainControl, controls.OfType<UserControls.WindowControls.MetadataEditorUserControl>().Single());
            Assert.Equal(300, controls.OfType<SplitContainer>().Single(x => x.Name == "splitContainer").SplitterDistance);
            // The navigation is read once the window is shown: the repository is not there.
            Assert.Contains("establishing a connection to SQL Server", StoredErrors());

            // Every ribbon button opens its screen (closed again here) or reports the repository it cannot reach; nothing
            // is thrown out of a click. Save has no open panel to save; the licence lacks suggestions and workflows.
            var ribbon = controls.OfType<UserControls.Base.BaseRibbonControl>().Single();
            var opened = 0;
            void CloseScreens()
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x != mainForm && x.Visible).ToList())
                {
                    opened++;
                    if (form.Modal) form.DialogResult = DialogResult.Cancel; else form.Close();
                }
            }
            using var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) => CloseScreens();
            foreach (var button in ribbon.Items.OfType<BarButtonItem>())
            {
                GeneralHandlingSupport.ClearStoredHandlingResults();
                opened = 0;
                button.PerformClick();
                CloseScreens();
                Assert.True(opened > 0 || BrivitroDesktop.SearchPanel.Visible || StoredErrors().Contains("establishing a connection to SQL Server")
                    || button.Caption is "Save" or "Suggested descriptions" or "Workflows", button.Caption);
                BrivitroDesktop.SearchPanel.Visible = false;
            }
        }

        /// <summary>
        /// The main window as the program builds it on a repository of its version holding a documentation, Sales, with two
        /// tables (and what else the given reads hold); the documentation is opened in the lower tree by a double-click in the
        /// upper one.
        /// </summary>
        internal static void WithSalesOpened(Action<MainForm, ContentMenuTreeList> test, Action<Mock<Data.MetadataServer.IUnitOfWork>> reads = null)
        {
            var tables = new[] { "orders", "customers" }.Select((x, i) => new Model.Data.Common.Objects.ObjectForMenuObject { Id = 7 + i, DatabaseId = 3, ObjectType = "TABLE", BaseName = x }).ToList();
            WithMainWindow(repository =>
            {
                repository.Setup(x => x.Database.GetDataWithoutGlossaryForMenu()).Returns(new List<Model.Data.Documentations.DocumentationForMenuObject> { new() { DatabaseId = 3, Name = "Sales", Title = "Sales", Class = "DATABASE" } });
                repository.Setup(x => x.Table.GetObjectsByTypeForMenu(Shared.Enums.SharedObjectTypeEnum.ObjectType.Table)).Returns(tables);
                reads?.Invoke(repository);
            }, (mainForm, containers, content) =>
            {
                Click(containers, "Sales", MouseButtons.Left);
                test(mainForm, content);
            });
        }

        /// <summary>
        /// The main window as the program builds it on a repository of its version whose reads the test sets up (the others
        /// answered empty), with the upper tree read from it.
        /// </summary>
        internal static void WithMainWindow(Action<Mock<Data.MetadataServer.IUnitOfWork>> reads, Action<MainForm, ContainersMenuTreeList, ContentMenuTreeList> test)
        {
            var repository = new Mock<Data.MetadataServer.IUnitOfWork> { DefaultValueProvider = new EmptyReads() };
            repository.Setup(x => x.Version.GetAll()).Returns(new[] { new Repository.EntityFrameworkModel.Models.Version { Version1 = ProgramVersion.Major, Update = ProgramVersion.Minor } });
            reads(repository);
            using var container = ContainerOn(repository.Object);
            try
            {
                var presenter = container.Resolve<Forms.Tools.IPresenterProvider>().GetPresenter<Presenters.IMainFormPresenter, IMainForm>().Value;
                presenter.SetFormParameters(SignIn(Repository, container), container.Resolve<Tools.URLProtocol.IUrlProtocolService>());
                using var mainForm = (MainForm)presenter.GetView();
                // The window reads the navigation when shown, each read on a unit of work of its own, whose server does not
                // answer; the upper tree is built anew from what the sign-in's unit of work reads.
                mainForm.Show();
                for (var started = DateTime.UtcNow; GeneralHandlingSupport.StoredHandlingResults.Count == 0 && DateTime.UtcNow - started < TimeSpan.FromSeconds(30);)
                    Application.DoEvents();
                GeneralHandlingSupport.ClearStoredHandlingResults();

                Control[] Find(Control control) => control.Controls.Cast<Control>().SelectMany(x => Find(x).Prepend(x)).ToArray();
                Find(mainForm).OfType<MenuTree.Views.ContainersMenuControl>().Single().ReloadDataFromDataLayer();
                test(mainForm, Find(mainForm).OfType<ContainersMenuTreeList>().Single(), Find(mainForm).OfType<ContentMenuTreeList>().Single());
            }
            finally
            {
                BeginBehindTheLicence();
            }
        }

        /// <summary>A double-click of the left button, or a press of the right one, on a tree's node.</summary>
        internal static void Click(MenuTreeList tree, string text, MouseButtons button)
        {
            var node = tree.GetNodeList().Single(x => x.Text == text);
            node.EnsureVisible();
            Click(tree, node.Bounds.X + 2, node.Bounds.Y + 2, button);
        }

        /// <summary>A click at a point of a tree, node or empty space: a double-click of the left button, a press of another.</summary>
        internal static void Click(MenuTreeList tree, int x, int y, MouseButtons button)
        {
            typeof(Control).GetMethod(button == MouseButtons.Left ? "OnMouseDoubleClick" : "OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(button, button == MouseButtons.Left ? 2 : 1, x, y, 0) });
            Application.DoEvents();
        }

        /// <summary>The menu that the program built for a tree's last right-click.</summary>
        internal static PopupMenu MenuOf(MenuTreeList tree) => ((MenuTree.Controllers.TreePopupController)typeof(MenuTreeList).GetField("treePopupManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree)).TreePopupMenu;

        /// <summary>
        /// A valid licence granting the given modules' functionalities, as the program's licence step leaves it after a sign-in
        /// (no licence can be verified here); cleared when disposed.
        /// </summary>
        internal static IDisposable Licence(params string[] modules)
        {
            var licence = new Mock<API.Models.IAppLicense>();
            licence.Setup(x => x.IsValid).Returns(true);
            licence.Setup(x => x.Modules).Returns(modules.Select(x => new LicenseShared.Licenses.Models.ModuleDataResult { Module = x }).ToList());
            licence.Setup(x => x.HasFunctionality(It.IsAny<LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality>()))
                .Returns((LicenseShared.Licenses.Enums.FunctionalityEnum.Functionality functionality) => modules.Any(x => LicenseShared.Licenses.Enums.FunctionalityEnum.GetValue(x) == functionality));
            StaticData.License = licence.Object;
            return new Cleared();
        }

        private class Cleared : IDisposable
        {
            public void Dispose() => StaticData.License = null;
        }

        /// <summary>
        /// On a repository holding a documentation with two tables, the trees show what the navigation reads: the
        /// documentation in the upper tree, its Tables folder with the tables in the lower one; the folder and a table open
        /// on a double-click.
        /// </summary>
        [Fact]
        public void Trees_ShowADocumentationsFolderAndTables_WhichOpenOnADoubleClick()
        {
            WithSalesOpened((mainForm, content) =>
            {
                Assert.Equal(new[] { "Tables", "customers", "orders" }, content.GetNodeList().Select(x => x.Text));
                Click(content, "Tables", MouseButtons.Left);
                Assert.Equal("Tables", content.FocusedDBTreeNode.Name);
                Click(content, "orders", MouseButtons.Left);

                Assert.Equal("orders", BrivitroDesktop.MainControl.GetVisibleUserControl()?.CurrentNode?.BaseName);
                Assert.Equal("", StoredErrors());
            });
        }

        /// <summary>
        /// A documentation's Tables folder in the lower tree adds what it holds: the "Add Table" item of the menu that the
        /// program builds for the folder opens the Add Table dialog.
        /// </summary>
        [Fact]
        public void TablesFolder_AddTableOfItsMenu_OpensTheAddTableDialog()
        {
            WithSalesOpened((mainForm, content) =>
            {
                Click(content, "Tables", MouseButtons.Right);
                var menu = MenuOf(content);
                var addTable = menu.ItemLinks.Select(x => x.Item).OfType<BarButtonItem>().Single(x => x.Caption == "Add Table");
                menu.HidePopup();

                // The dialog is modal: it is read and closed from the message loop that it runs.
                var dialogs = new List<string>();
                using var timer = new Timer { Interval = 100, Enabled = true };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(x => x != mainForm && x.Visible && x.Modal).ToList())
                    {
                        dialogs.Add(form.Text);
                        form.DialogResult = DialogResult.Cancel;
                    }
                };
                addTable.PerformClick();

                Assert.Equal(new[] { "Add Table" }, dialogs);
                Assert.Equal("", StoredErrors());
            });
        }

        /// <summary>
        /// The sign-in's step points the program at the repository signed in to (here another one): the connection details,
        /// the login it connects with (which the trees and the commands files read) and the unit of work that the start
        /// form made before the sign-in.
        /// </summary>
        [Fact]
        public void SignInsStep_GivesTheUnitOfWorkTheRepositorysConnection_AndRecordsItsLogin()
        {
            var other = Repository.Replace("BrivitroRepo", "OtherRepo");
            SignIn(other);

            Assert.Equal(other, StaticData.BrivitroConnectionDetails.BrivitroConnectionString);
            Assert.Equal(other, StaticData.UnitOfWork.DbContext.Database.GetConnectionString());
            Assert.Equal(("127.0.0.1,1", "OtherRepo", "sa"), (LastConnectionInfo.LoginInfo.BrivitroHost, LastConnectionInfo.LoginInfo.BrivitroDatabase, LastConnectionInfo.LoginInfo.BrivitroRealLogin));
        }

        /// <summary>The ribbon's Term menu lists the term types read from a repository that holds two, in their order.</summary>
        [Fact]
        public void TermMenu_GetsOneItemPerTermTypeRead()
        {
            var termTypes = new[] { new GlossaryTermTypes { TermTypeId = 2, Title = "Rule", Sort = 2 }, new GlossaryTermTypes { TermTypeId = 1, Title = "Term", Sort = 1 } };
            // The program's container, on a repository with these term types, no relationship types and no settings.
            using var container = ContainerOn(Mock.Of<Data.MetadataServer.IUnitOfWork>(x => x.GlossaryTermTypes.GetAll() == termTypes
                && x.TermRelationship.GetTermRelationshipTypes() == new System.Collections.Generic.List<Model.Data.Glossary.TermRelationshipTypeObject>()
                && x.Configuration.GetConfigurationByKey(It.IsAny<string>()) == null));
            try
            {
                var presenter = container.Resolve<Forms.Tools.IPresenterProvider>().GetPresenter<Presenters.IMainFormPresenter, IMainForm>().Value;
                presenter.SetFormParameters(container.Resolve<StartForm>(), container.Resolve<Tools.URLProtocol.IUrlProtocolService>());
                using var mainForm = (MainForm)presenter.GetView();

                mainForm.SetAddTermDropDownMenu(true, true);

                var menu = mainForm.Controls.OfType<UserControls.Base.BaseRibbonControl>().Single().Items.OfType<BarSubItem>().Single(x => x.Caption == "Term");
                Assert.Equal(new[] { termTypes[1], termTypes[0] }, menu.ItemLinks.Select(x => x.Item.Tag));
            }
            finally
            {
                BeginBehindTheLicence();
            }
        }

        /// <summary>
        /// The error box of a repository error stays within the screen with its OK button in reach; the exception's details
        /// scroll in it.
        /// </summary>
        [Fact]
        public void ErrorBox_OfALongException_FitsTheScreen()
        {
            var exception = Assert.ThrowsAny<Exception>(() => StaticData.UnitOfWork.GlossaryTermTypes.GetAll().ToList());
            GeneralHandlingSupport.OverrideHandlingMethod = null;
            var screen = Screen.PrimaryScreen.Bounds;
            var checkedBox = false;
            using var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                if (box == null)
                    return;
                timer.Enabled = false;
                Control[] Find(Control control) => control.Controls.Cast<Control>().SelectMany(x => Find(x).Prepend(x)).ToArray();
                var ok = Find(box).OfType<Button>().Single(x => x.Text == "OK");
                checkedBox = screen.Contains(box.Bounds) && screen.Contains(ok.RectangleToScreen(ok.ClientRectangle)) && ok.Visible;
                ok.PerformClick();
            };

            var result = Tools.Exceptions.GeneralExceptionHandling.Handle(exception, (object)null);

            Assert.True(checkedBox, "the box or its button is off the screen");
            Assert.Equal(DialogResult.OK, result.DialogResult);
        }

        [Fact]
        public async System.Threading.Tasks.Task SignIn_WithTheRepositoryUnreachable_TakesTheStartFormsErrorPath()
        {
            // The main form's services read the repository when they are built; that fails, and the sign-in form is
            // shown again (closed here as soon as it is up).
            var signInShownAgain = false;
            using var timer = new Timer { Interval = 100, Enabled = true };
            timer.Tick += (s, e) =>
            {
                foreach (var signIn in Application.OpenForms.OfType<LoginFormTools.LoginFormNew>().ToList())
                {
                    signInShownAgain = true;
                    signIn.DialogResult = DialogResult.Cancel;
                }
            };

            await startForm.AfterLoginFormAsync();

            Assert.True(signInShownAgain);
            Assert.Null(startForm.MainForm);
            Assert.Null(StaticData.BrivitroConnectionDetails.BrivitroConnectionString);
            Assert.Contains("establishing a connection to SQL Server", StoredErrors());
        }
    }
}
