/*
 * Creates a new repository database on SQL Server and records its connection in the settings file.
 * Run fills each value not given as an option by prompting on the console, then finds the settings
 * directory and hands a RepositoryConnection built from these values to the repository management
 * service. Credentials are collected only for SQL Server authentication; with Windows
 * authentication Login and Password stay as given, possibly null.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.Tools;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.Repository
{
    [Command("create", Description = "Create repository")]
    public class CreateRepositoryCMD : CommandLineAsync
    {
        #region Options

        [Option(CommandOptionType.SingleValue, LongName = "serverName", ShortName = "sn", ShowInHelpText = true, Description = "SQL Server name/host name.", ValueName = "")]
        public string ServerName { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "port", ShortName = "p", ShowInHelpText = true, ValueName = "")]
        public int Port { get; set; } = 1433;

        /// <summary>
        /// A single-value option, so it takes an explicit value such as --windowsAuthentication
        /// true rather than acting as a bare flag.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "windowsAuthentication", ShortName = "wa", ShowInHelpText = true, Description = "Use windows authentication, otherwise provide sql server credentials.", ValueName = "")]
        public bool WindowsAuthentication { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "login", ShortName = "l", ShowInHelpText = true, Description = "SQL Server user name.", ValueName = "")]
        public string Login { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "password", ShortName = "pass", ShowInHelpText = true, Description = "SQL Server password.", ValueName = "")]
        public string Password { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "databaseName", ShortName = "dn", ShowInHelpText = true, Description = "New repository database name.", ValueName = "")]
        public string DatabaseName { get; set; }

        /// <summary>
        /// Passed unchanged to CreateRepository; its effect is decided by the service.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "dedicatedUser", ShortName = "du", ShowInHelpText = true, ValueName = "")]
        public bool DedicatedUser { get; set; }

        #endregion

        private readonly IRepositoryManagementService repositoryService;

        private string appSettingsPath;

        public CreateRepositoryCMD(IRepositoryManagementService repositoryManagementService)
        {
            repositoryService = repositoryManagementService;
        }

        public override async Task Run()
        {
            ServerName = InputHelper.SetStringIfEmpty(ServerName, "Server name: ");
            // SetIntIfEmpty treats 0 as missing, so the default 1433 passes through without a
            // prompt and only an explicit --port 0 leads to asking.
            Port = InputHelper.SetIntIfEmpty(Port, "Port: ");
            if (!WindowsAuthentication)
            {
                Login = InputHelper.SetStringIfEmpty(Login, "Login: ");
                Password = InputHelper.SetStringIfEmpty(Password, "Password");
            }
            DatabaseName = InputHelper.SetStringIfEmpty(DatabaseName, "Database name: ");
            // Resolved after all prompts; an empty path means no appsettings.json was found next
            // to the executable or in the API build folder.
            appSettingsPath = InputHelper.GetAppsettingsDirectoryPath();

            await CreateRepository();
        }

        private async Task CreateRepository()
        {
            try
            {
                Console.WriteLine("Creating repository...");

                // The connection type follows the WindowsAuthentication option: true selects
                // WindowsAuthentication, false selects SqlPassword with the collected login and
                // password.
                RepositoryConnection repositoryConnection = new()
                {
                    ServerName = ServerName,
                    Port = Port,
                    RepositoryConnectionType = WindowsAuthentication ? RepositoryConnectionTypeEnum.RepositoryConnectionType.WindowsAuthentication : RepositoryConnectionTypeEnum.RepositoryConnectionType.SqlPassword,
                    Login = Login,
                    Password = Password,
                    Database = DatabaseName
                };
                // The connection string is saved in the settings file.
                await repositoryService.CreateRepository(repositoryConnection, DedicatedUser, null, appSettingsPath, updateAppSettings: true);
                Console.WriteLine("Repository created");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message.ToString());
            }
        }
    }
}
