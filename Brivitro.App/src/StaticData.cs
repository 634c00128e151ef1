using System;
using System.Windows.Forms;
using AutoMapper;
using Brivitro.App.API.Models;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Helpers.Licenses;
using Brivitro.App.Tools;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Data.Commands;
using Brivitro.Data.Commands.Enums;
using Brivitro.Data.Factories;
using Microsoft.Data.SqlClient;

namespace Brivitro.App
{
    /// <summary>
    /// Process-wide state of the signed-in session: the repository connection and its data services,
    /// the licence and the flags that steer sign-in, sign-out and the command-line import. Every
    /// member is static, so whatever sets a value last is seen everywhere.
    /// </summary>
    public static class StaticData
    {
        /// <summary>
        /// SQL Server versions before 2016 (major version 13) limit a nonclustered index key to 900
        /// bytes; later versions allow 1700.
        /// </summary>
        private const int FIRST_SQL_SERVER_MAJOR_VERSION_WITHOUT_900_BYTES_LIMIT = 13;

        private static Form splashScreen;

        public static IUnitOfWork UnitOfWork { get; set; }

        public static IConcurrentUnitOfWorkFactory ConcurrentUnitOfWorkFactory { get; set; }

        public static IConfigurationProvider MapperConfiguration { get; set; }

        public static ConnectionDetails BrivitroConnectionDetails { get; set; } = new ConnectionDetails();

        /// <summary>
        /// Repository commands created by <see cref="Initialize"/> for the repository's type.
        /// </summary>
        public static CommandsSetBase Commands { get; private set; }

        public static DatabaseType RepositoryType { get; private set; }

        public static IMessageBoxProvider MessageBoxProvider { get; private set; }

        /// <summary>
        /// Null until a licence has been verified; every licence check refuses while it is null.
        /// </summary>
        public static IAppLicense License { get; set; }

        public static LicenseEnum LicenseEnum { get; set; }

        /// <summary>
        /// The account profile of an account licence; null for file licences.
        /// </summary>
        public static ProfileModel Profile { get; set; }

        public static LicenseHelper LicenseHelper { get; } = new LicenseHelper();

        /// <summary>
        /// Id of the repository's licence record of the signed-in login; 0 until
        /// <see cref="RefreshLicenseId"/> has found one.
        /// </summary>
        public static int CurrentLicenseId { get; private set; }

        public static bool IsCmdImport { get; set; }

        public static bool SignInAfterAfterSignOutInProgress { get; set; }

        public static bool ClosingMainFormAfterErrorInProgress { get; set; }

        public static bool IsDbVersionWith900BytesNonClusteredIndexLimit { get; private set; }

        public static bool IsRepositoryAccentSensitive { get; private set; }

        /// <summary>
        /// Name of the repository database, as links to its objects name it.
        /// </summary>
        public static string CurrentRepository { get; private set; }

        public static string ApplicationName => "Brivitro";

        public static string ProductVersion => ProgramVersion.VersionWithBuild;

        /// <summary>
        /// Version of the SQL parser stored with the definitions it parsed, so a later parser can tell
        /// which definitions to parse again.
        /// </summary>
        public static string SqlParserVersion => typeof(global::Parsers.SqlInterpreter).Assembly.GetName().Version?.ToString();

        public static string Host => Environment.MachineName;

        /// <summary>
        /// Sets up the repository connection: its commands, its database name and the properties of
        /// its server. The server is asked once here, so the connection string must reach it.
        /// </summary>
        public static void Initialize(DatabaseType repositoryType, string connectionString, IMessageBoxProvider messageBoxProvider)
        {
            RepositoryType = repositoryType;
            MessageBoxProvider = messageBoxProvider;
            Commands = CommandsFactory.GetCommands(repositoryType, connectionString, null);
            Brivitro.Data.DataAccess.DataAccessHelper.Commands = Commands;

            var builder = new SqlConnectionStringBuilder(connectionString);
            CurrentRepository = builder.InitialCatalog;

            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                IsDbVersionWith900BytesNonClusteredIndexLimit = GetMajorVersion(connection.ServerVersion) < FIRST_SQL_SERVER_MAJOR_VERSION_WITHOUT_900_BYTES_LIMIT;
                using (var command = new SqlCommand("SELECT CONVERT(nvarchar(128), DATABASEPROPERTYEX(DB_NAME(), 'Collation'))", connection))
                {
                    var collation = command.ExecuteScalar() as string;
                    // Collation names carry _AS for accent-sensitive and _AI for accent-insensitive.
                    IsRepositoryAccentSensitive = collation?.IndexOf("_AS", StringComparison.OrdinalIgnoreCase) >= 0;
                }
            }
        }

        /// <summary>
        /// Reads the licence record id of the signed-in login from the repository.
        /// </summary>
        public static void RefreshLicenseId()
        {
            CurrentLicenseId = LicenseHelper.GetLicenseIdForLogin(BrivitroConnectionDetails?.BrivitroConnectionString, LastConnectionInfo.LoginInfo?.BrivitroRealLogin);
        }

        /// <summary>
        /// Forgets the repository and the licence after a failed sign-in, so nothing of the previous
        /// session is used by the next one.
        /// </summary>
        public static void ClearRepositoryData()
        {
            License = null;
            Profile = null;
            CurrentLicenseId = 0;
            CurrentRepository = null;
            BrivitroConnectionDetails = new ConnectionDetails();
            Commands = null;
        }

        /// <summary>
        /// Shows a small borderless window while the main form is being built; a second call leaves
        /// the shown one in place.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (IsCmdImport || splashScreen != null)
            {
                return;
            }

            splashScreen = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                Width = 360,
                Height = 120,
                Text = ApplicationName
            };
            splashScreen.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = ApplicationName + " " + ProductVersion + Environment.NewLine + "Loading..."
            });
            splashScreen.Show();
            splashScreen.Refresh();
        }

        public static void CloseSplashScreen()
        {
            if (splashScreen == null)
            {
                return;
            }

            splashScreen.Close();
            splashScreen.Dispose();
            splashScreen = null;
        }

        private static int GetMajorVersion(string serverVersion)
        {
            // ServerVersion reads like "13.00.5026".
            var dotIndex = serverVersion?.IndexOf('.') ?? -1;
            return dotIndex > 0 && int.TryParse(serverVersion.Substring(0, dotIndex), out var major) ? major : 0;
        }
    }
}
