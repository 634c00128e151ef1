using Brivitro.App.LoginFormTools.Tools.Enums;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.CustomControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Shared.Enums;
using Brivitro.Shared.RecentProjectsLibrary;
using Microsoft.Data.SqlClient;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.LoginFormTools
{
    /// <summary>
    /// Sign-in window shown before the main form. Every page that leads to the repository is
    /// open only with a valid licence; without one the form stays on the licence page with the
    /// licence refused. The repository is a SQL Server database reached through the connection
    /// given on the server repository page.
    /// </summary>
    public partial class LoginFormNew : BaseXtraForm, ILoginFormNew
    {
        public const string LicenseRefusedMessage = "No valid licence was found. The licence was refused, so the repository cannot be opened.";

        private StartForm startForm;
        private string initialFileName;

        public LoginFormNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page shown now.
        /// </summary>
        public LoginFormPageEnum.LoginFormPage CurrentPage { get; private set; } = LoginFormPageEnum.LoginFormPage.SignIn;

        private static bool HasValidLicense => StaticData.License?.IsValid == true;

        public void SetParameters(StartForm startForm, string initialFileName)
        {
            this.startForm = startForm;
            this.initialFileName = initialFileName;
        }

        public void ChangeLicense(bool? suppressNextAction = null, bool processRepositoryConnecting = false)
        {
            ShowPage(LoginFormPageEnum.LoginFormPage.Licenses);
            if (HasValidLicense && suppressNextAction != true && processRepositoryConnecting)
            {
                OpenConnectToServerRepositoryPage();
            }
        }

        public void OpenConnectToServerRepositoryPage()
        {
            ShowPage(LoginFormPageEnum.LoginFormPage.ConnectToServerRepository);
        }

        public void OpenCreateRepositoryPage()
        {
            ShowPage(LoginFormPageEnum.LoginFormPage.CreateNewServerRepository);
        }

        /// <summary>
        /// Opens the server repository page filled with a recent project's server and database;
        /// false when the licence is refused.
        /// </summary>
        public bool OpenRecent(RecentProject project)
        {
            if (!HasValidLicense)
            {
                ShowPage(LoginFormPageEnum.LoginFormPage.Licenses);
                return false;
            }

            serverTextEdit.Text = project?.Server;
            databaseTextEdit.Text = project?.Database;
            OpenConnectToServerRepositoryPage();
            return true;
        }

        public void OpenRecentPage(bool forceClean = false, bool suppressNavigationOnShown = false)
        {
            if (forceClean)
            {
                serverTextEdit.Text = string.Empty;
                databaseTextEdit.Text = string.Empty;
            }

            ShowPage(LoginFormPageEnum.LoginFormPage.Recent);
        }

        public Task OpenRecentPageWithTaskAsync(bool forceClean = false)
        {
            OpenRecentPage(forceClean);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows the state of the licence held now and moves to the licence page when it is
        /// refused.
        /// </summary>
        public Task RefreshCurrentLicenseAsync()
        {
            SetUserInfo();
            if (!HasValidLicense)
            {
                ShowPage(LoginFormPageEnum.LoginFormPage.Licenses);
            }

            return Task.CompletedTask;
        }

        public void SetStartPageAfterSignIn()
        {
            if (HasValidLicense)
            {
                OpenRecentPage();
            }
            else
            {
                ShowPage(LoginFormPageEnum.LoginFormPage.Licenses);
            }
        }

        public void SetUserInfo()
        {
            userInfoLabelControl.Text = HasValidLicense
                ? $"{StaticData.Profile?.Email ?? StaticData.License.AccountName} ({StaticData.License.PackageName})"
                : "Not signed in";
        }

        public void SetWindowLocation(Point point)
        {
            StartPosition = FormStartPosition.Manual;
            Location = point;
        }

        public void SignInAfterSignOut()
        {
            ShowPage(LoginFormPageEnum.LoginFormPage.SignIn);
        }

        public void SignInWithDifferentAccount(bool processRepositoryConnecting = false)
        {
            ShowPage(LoginFormPageEnum.LoginFormPage.SignIn);
        }

        /// <summary>
        /// Shows the page; a page that needs the licence is replaced by the licence page with the
        /// refusal while no valid licence is held.
        /// </summary>
        private void ShowPage(LoginFormPageEnum.LoginFormPage page)
        {
            if (!HasValidLicense && page != LoginFormPageEnum.LoginFormPage.SignIn)
            {
                page = LoginFormPageEnum.LoginFormPage.Licenses;
            }

            CurrentPage = page;
            bool repositoryPage = page == LoginFormPageEnum.LoginFormPage.ConnectToServerRepository
                || page == LoginFormPageEnum.LoginFormPage.Recent
                || page == LoginFormPageEnum.LoginFormPage.CreateNewServerRepository;
            repositoryPanel.Visible = repositoryPage;
            connectSimpleButton.Enabled = HasValidLicense;
            messageLabelControl.Text = HasValidLicense
                ? (repositoryPage ? "Enter the SQL Server instance and the repository database." : string.Empty)
                : LicenseRefusedMessage;
            SetUserInfo();
        }

        private void LoginFormNew_Shown(object sender, EventArgs e)
        {
            SetStartPageAfterSignIn();
        }

        /// <summary>
        /// Connects to the repository database on SQL Server with the login of the Windows user;
        /// the form closes with OK once the repository is open.
        /// </summary>
        private void ConnectSimpleButton_Click(object sender, EventArgs e)
        {
            if (!HasValidLicense)
            {
                ShowPage(LoginFormPageEnum.LoginFormPage.Licenses);
                return;
            }

            var builder = new SqlConnectionStringBuilder
            {
                DataSource = serverTextEdit.Text,
                InitialCatalog = databaseTextEdit.Text,
                IntegratedSecurity = true,
                TrustServerCertificate = true,
                ApplicationName = StaticData.ApplicationName
            };

            try
            {
                Cursor = Cursors.WaitCursor;
                OpenRepository(builder.ConnectionString);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exception)
            {
                StaticData.ClearRepositoryData();
                messageLabelControl.Text = "The repository could not be opened: " + exception.Message;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Points the program at the repository as a commands file's run does: its connection details, the login it
        /// connects with, the connection of the unit of work made before the sign-in, then its commands and its server,
        /// which is asked last.
        /// </summary>
        public void OpenRepository(string connectionString)
        {
            StaticData.BrivitroConnectionDetails = new ConnectionDetails(connectionString);
            var connection = new SqlConnectionStringBuilder(connectionString);
            LastConnectionInfo.LoginInfo = new LoginInfo(true)
            {
                BrivitroHost = connection.DataSource,
                BrivitroDatabase = connection.InitialCatalog,
                BrivitroRealLogin = connection.IntegratedSecurity ? $"{Environment.UserDomainName}\\{Environment.UserName}" : connection.UserID,
                AuthenticationType = AuthenticationType.TypeToString(connection.IntegratedSecurity
                    ? AuthenticationType.AuthenticationTypeEnum.WindowsAuthentication : AuthenticationType.AuthenticationTypeEnum.SQLServerAuthentication)
            };
            StaticData.UnitOfWork.ChangeConnection(connectionString);
            StaticData.Initialize(DatabaseType.SqlServer, connectionString, new GeneralMessageBoxProvider(this));
        }

        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
