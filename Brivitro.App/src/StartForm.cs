/*
 * Runs the desktop login flow from an invisible, borderless start form. When the form is shown it
 * opens the login dialog, and after a successful login it builds the main form through the
 * presenter provider and shows it modally. The constructor publishes the unit of work,
 * unit-of-work factory and mapper configuration to StaticData for the rest of the app. Closing the
 * main form either closes this form or, when the sign-out or error-recovery flag in StaticData is
 * set, disposes the main form and goes back through login. AfterLoginFormAsync serves first login,
 * re-login and URL-protocol login, and picks its path by whether a main form already exists.
 */
using Brivitro.CustomControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autofac;
using Autofac.Core;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Tools;
using Brivitro.App.LoginFormTools;
using Brivitro.App.Presenters;
using Brivitro.App.Sessions.Services;
using Brivitro.App.Tools;
using Brivitro.App.Tools.URLProtocol;
using Brivitro.App.Tools.Exceptions;
using AutoMapper;
using Brivitro.App.Tools.UI;

namespace Brivitro.App
{
    public class StartForm : BaseXtraForm, Common.IBaseView
    {
        public delegate void OpenView();
        private readonly IUrlProtocolArgsService urlProtocolArgsService;
        private readonly ILifetimeScope lifetimeScope;
        private readonly IPresenterProvider presenterProvider;
        private readonly ISessionService sessionService;
        private IMainFormPresenter mainFormPresenter;
        private IUrlProtocolService urlProtocolService;
        private string initialFileName;
        private System.ComponentModel.IContainer components;
        public IMainForm MainForm { get; private set; }
        
        public StartForm(IUrlProtocolArgsService urlProtocolArgsService, IUnitOfWork unitOfWork,
            IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory, IMapper mapper, ILifetimeScope lifetimeScope,
            IPresenterProvider presenterProvider, ISessionService sessionService)
        {
            this.urlProtocolArgsService = urlProtocolArgsService;
            this.lifetimeScope = lifetimeScope;
            this.presenterProvider = presenterProvider;
            this.sessionService = sessionService;
            
            // The statics are assigned before InitializeComponent and before any login, so later
            // static callers get the container-provided instances.
            StaticData.UnitOfWork = unitOfWork;
            StaticData.ConcurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
            StaticData.MapperConfiguration = mapper.ConfigurationProvider;
            
            SkinsManager.SetSkin();

            InitializeComponent();
        }

        /// <summary>
        /// The file name only reaches a login form if this runs before GetLoginForm, because
        /// GetLoginForm consumes it.
        /// </summary>
        public void SetParameters(IUrlProtocolService urlProtocolService, string fileName)
        {
            this.urlProtocolService = urlProtocolService;
            this.initialFileName = fileName;
        }

        /// <summary>
        /// The FormClosed subscription is what routes sign-out, error recovery and ordinary exit
        /// through MainForm_FormClosed.
        /// </summary>
        private void CreateMainForm()
        {
            mainFormPresenter = presenterProvider.GetPresenter<IMainFormPresenter, IMainForm>().Value;
            mainFormPresenter.SetFormParameters(this, urlProtocolService);
            MainForm = mainFormPresenter.GetView();
            (MainForm as Form).FormClosed += MainForm_FormClosed;
        }

        /// <summary>
        /// This async void wrapper serves callers that cannot await, and they do not observe
        /// exceptions from the task.
        /// </summary>
        public async void OpenViewFromUrlProtocol()
        {
            await OpenViewFromUrlProtocolAsync();
        }

        public async Task OpenViewFromUrlProtocolAsync()
        {
            // When a main form is open and the URL arguments need no repository connection, the
            // view opens in place. In every other case, a topmost login dialog owned by the main
            // form comes first.
            if (this.mainFormPresenter != null && this.MainForm != null)
            {
                if (this.urlProtocolArgsService.UrlProtocolArgsSet && !this.urlProtocolArgsService.ShouldConnectToRepository())
                {
                    this.mainFormPresenter.OpenFromUrlProtocol();
                    return;
                }
            }
            using (LoginFormNew loginForm = GetLoginForm())
            {
                loginForm.StartPosition = FormStartPosition.CenterParent;
                loginForm.TopMost = true;
                if (loginForm.ShowDialog(MainForm as Form) == DialogResult.OK)
                {
                    await AfterLoginFormAsync();
                }
            }
        }

        public void ShowMainForm()
        {
            // The main form built by AfterLoginFormAsync is reused, and a new one is created only
            // when none exists.
            Form currentForm = this.MainForm as Form;
            if (currentForm == null)
            {
                CreateMainForm();
                currentForm = this.MainForm as Form;
            }
            currentForm.StartPosition = FormStartPosition.CenterScreen;
            currentForm.WindowState = FormWindowState.Maximized;
            currentForm.ShowDialog(this, true, false);
        }

        private async void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both recovery branches unhook the handler, dispose the form and set MainForm to
            // null, so AfterLoginFormAsync takes its create-new path. The sign-out flag is cleared
            // there, while the error flag is cleared in this method before its login dialog opens.
            if (StaticData.SignInAfterAfterSignOutInProgress)
            {
                BrivitroDesktop.MainForm = null;
                (MainForm as Form).FormClosed -= MainForm_FormClosed;
                MainForm.Dispose();
                MainForm = null;
                using (LoginFormNew loginForm = GetLoginForm())
                {
                    loginForm.StartPosition = FormStartPosition.CenterScreen;
                    loginForm.SignInAfterSignOut();
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        await AfterLoginFormAsync();
                        ShowMainForm();
                    }
                }
            }
            else if (StaticData.ClosingMainFormAfterErrorInProgress)
            {
                BrivitroDesktop.MainForm = null;
                (MainForm as Form).FormClosed -= MainForm_FormClosed;
                MainForm.Dispose();
                MainForm = null;
                StaticData.ClosingMainFormAfterErrorInProgress = false;
                using (LoginFormNew loginForm = GetLoginForm())
                {
                    loginForm.StartPosition = FormStartPosition.CenterScreen;
                    // After an error, the login form opens on its recent page instead of the
                    // sign-out mode used above.
                    loginForm.OpenRecentPage(false, false);
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        await AfterLoginFormAsync();
                        ShowMainForm();
                    }
                }
            }
            else
            {
                // An ordinary close of the main form also closes this hidden host form.
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The main form is disposed on both the disposing and finalizer paths, while the
            // designer components are disposed only when disposing.
            MainForm?.Dispose();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Shown event signature requires async void here. A first failure waits one second and
        /// retries once, and an exception from the retry is not caught here.
        /// </summary>
        private async void StartFormShownAsync(object sender, EventArgs e)
        {
            try
            {
                await ShowLoginFormAsync();
            }
            catch
            {
                await Task.Delay(1000);
                // sometimes when system is starting, connection is being established
                // to remedy, we will retry showing form once if exception is thrown.
                await ShowLoginFormAsync();
            }
        }

        private async Task ShowLoginFormAsync()
        {
            using (LoginFormNew loginForm = GetLoginForm())
            {
                // The start form stays hidden during login, and a cancelled dialog closes it.
                this.Hide();
                if (loginForm.ShowDialog() == DialogResult.OK)
                {
                    await this.AfterLoginFormAsync();
                    this.ShowMainForm();
                }
                else
                {
                    this.Close();
                }
            }
        }

        public async Task AfterLoginFormAsync()
        {
            // An existing main form means the login came from an open session, such as a
            // URL-protocol login, so that form is refreshed behind a wait form. Otherwise a splash
            // screen covers creating a new one. Both paths then apply licence-dependent buttons,
            // log the session and update the licence record before refreshing the licence id.
            bool showingFromSignIn = this.MainForm != null;
            try
            {
                if (this.MainForm != null)
                    (this.MainForm as Form).TopMost = true;
                
                if (showingFromSignIn)
                {
                    (this.MainForm as Form).TopMost = false;
                    this.MainForm.SetWaitFormVisibility(true);
                }
                else
                {
                    StaticData.ShowSplashScreen();
                    this.CreateMainForm();
                }

                this.MainForm.SetFunctionality();
                this.MainForm.SetCustomFieldsButtonEnableByLicense();
                this.MainForm.SetSuggestedDescriptions();
                this.MainForm.SetUserManagementButtonEnability();
                this.MainForm.SetProfilingButtonVisibility();
                this.MainForm.SetWorkflowsButtonVisibility();
                this.MainForm.SetStewardHubButtonVisibility();
                this.MainForm.SetSchedulerButtonVisibility();
                sessionService.InsertSessionLog(true, this);
                InsertUpdateLicenseRecord();

                StaticData.RefreshLicenseId();
                
                if (showingFromSignIn)
                {
                    this.MainForm.RefreshDataSource();
                    this.mainFormPresenter.OpenFromUrlProtocol();
                    this.MainForm.ClearMessages();
                    await this.MainForm.ShowUpdateMessageAsync();
                    this.MainForm.ShowPortalNotConfiguredWarningMessage();
                    this.MainForm.ShowSchedulerWillBeRemovedInfo();
                    this.MainForm.ShowAgentsWarningsMessage();
                    this.MainForm.SetRecentDropDownMenu();
                    this.MainForm.SetAddTermDropDownMenu(true, false);
                    this.MainForm.SetWaitFormVisibility(false);
                }
                else
                {
                    // On the create path, the sign-out flag is cleared and the start form's
                    // DialogResult is set to OK, and the caller shows the main form afterwards.
                    if(StaticData.SignInAfterAfterSignOutInProgress)
                        StaticData.SignInAfterAfterSignOutInProgress = false;
                    StaticData.CloseSplashScreen();
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception exception)
            {
                // On failure, the wait form and splash are closed and repository data is cleared.
                // An existing main form is closed through its error route; otherwise the login
                // dialog is shown again through ShowLoginFormAsync.
                this.MainForm?.SetWaitFormVisibility(false);
                StaticData.CloseSplashScreen();
                StaticData.ClearRepositoryData();
                GeneralExceptionHandling.Handle(exception, this);
                if (this.MainForm != null)
                {
                    this.MainForm.CloseAfterError();
                }
                else
                {
                    await this.ShowLoginFormAsync();
                }
            }
        }

        private void InsertUpdateLicenseRecord()
        {
            try
            {
                // In the e-mail case the last argument is false; in every other case, including a
                // file licence or a missing e-mail, the login is passed twice with true. Failures
                // are reported but not rethrown, so a licence-record error does not abort the
                // login.
                if (!StaticData.License.IsFileLicense)
                {
                    // save email and login combination
                    if (!string.IsNullOrEmpty(StaticData.Profile?.Email))
                    {
                        StaticData.LicenseHelper.InsertUpdateLicenseRecord(StaticData.BrivitroConnectionDetails.BrivitroConnectionString, StaticData.Profile.Email, LastConnectionInfo.LoginInfo.BrivitroRealLogin, false);
                        return;
                    }
                }
                // else save login twice
                StaticData.LicenseHelper.InsertUpdateLicenseRecord(StaticData.BrivitroConnectionDetails.BrivitroConnectionString, LastConnectionInfo.LoginInfo.BrivitroRealLogin, LastConnectionInfo.LoginInfo.BrivitroRealLogin, true);
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, this);
            }
        }

        public LoginFormNew GetLoginForm()
        {
            LoginFormNew loginFormNew = ((LoginFormNew)lifetimeScope.Resolve<ILoginFormNewPresenter>().GetView());
            loginFormNew.SetParameters(this, initialFileName);
            // The pending file name goes only to the first login form requested and is then
            // cleared, so later logins after sign-out or errors start without it.
            initialFileName = null;
            return loginFormNew;
        }

        /// <summary>
        /// Zero opacity and no border keep the start form invisible, and its Shown event is where
        /// the login flow begins.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StartForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(740, 486);
            this.FormBorderStyle = FormBorderStyle.None;
            this.IconOptions.Image = (Image)resources.GetObject("StartForm.IconOptions.Image");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StartForm";
            this.Opacity = 0D;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Brivitro";
            this.Shown += new EventHandler(this.StartFormShownAsync);
            this.ResumeLayout(false);
        }
    }
}
