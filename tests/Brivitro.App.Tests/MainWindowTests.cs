using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Forms;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools;
using Brivitro.App.Tools.GeneralHandling;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.SQLServerExpressInstaller.Tests;
using DevExpress.XtraBars;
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
            BeginBehindTheLicence();
            startForm = BrivitroDesktopController.Container.Resolve<StartForm>();
        }

        /// <summary>The program's statics and container as a sign-in to the unreachable repository leaves them.</summary>
        internal static void BeginBehindTheLicence()
        {
            try
            {
                StaticData.Initialize(DatabaseType.SqlServer, Repository, null);
            }
            catch (Exception)
            {
            }
            StaticData.BrivitroConnectionDetails = new ConnectionDetails(Repository);
            GeneralHandlingSupport.OverrideHandlingMethod = HandlingMethodEnumeration.HandlingMethod.SHOW_SUMMARY;
            GeneralHandlingSupport.ClearStoredHandlingResults();
            BrivitroDesktopController.RegisterServices();
        }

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

        private static string StoredErrors() => string.Join("\n", GeneralHandlingSupport.StoredHandlingResults.OfType<Tools.Exceptions.HandlingResult>().Select(x => x.Details));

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
            Assert.Same(BrivitroDesktop.MainControl, controls.OfType<UserControls.WindowControls.MetaselvaTixtorUserControl>().Single());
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
