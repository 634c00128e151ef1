/*
 * Upgrades the repository named by the connection string already stored in the settings file. Run
 * reads and decrypts that string, stops with a message if it is missing or empty, and otherwise
 * picks the credentials: with SQL Server authentication the user ID and password stored in the
 * string win, and only missing ones come from the options or a prompt. The authentication type,
 * credentials, full decrypted string and the force flag then go to the upgrade service.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.Interfaces;
using Brivitro.CLI.Tools;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Services;
using McMaster.Extensions.CommandLineUtils;
using Microsoft.Data.SqlClient;

namespace Brivitro.CLI.CommandLines.Repository
{
    [Command("upgrade", Description = "Upgrade repository")]
    class UpgradeRepositoryCMD : CommandLineAsync
    {
        #region Options


        [Option(CommandOptionType.SingleValue, LongName = "windowsAuthentication", ShortName = "wa", ShowInHelpText = true, Description = "Use windows authentication, otherwise provide sql server credentials.", ValueName = "")]
        public bool WindowsAuthentication { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "login", ShortName = "l", ShowInHelpText = true, Description = "SQL Server user name.", ValueName = "")]
        public string Login { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "password", ShortName = "pass", ShowInHelpText = true, Description = "SQL Server password.", ValueName = "")]
        public string Password { get; set; }

        /// <summary>
        /// Hidden from help text; passed straight to UpgradeRepository.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "forceRepoUpgrade", ShortName = "fru", ShowInHelpText = false, Description = "Force repository upgrade.", ValueName = "true/false")]
        public bool ForceRepoUpgrade { get; set; }

        #endregion

        private readonly IRepositoryUpgradeService repositoryUpgradeService;
        private readonly IConnectionStringReader connectionStringReader;

        private string appSettingsPath;

        public UpgradeRepositoryCMD(IRepositoryUpgradeService repositoryUpgradeService, IConnectionStringReader connectionStringReader)
        {
            this.repositoryUpgradeService = repositoryUpgradeService;
            this.connectionStringReader = connectionStringReader;
        }

        public override async Task Run()
        {
            appSettingsPath = InputHelper.GetAppsettingsDirectoryPath();
            var provider = connectionStringReader.GetDecryptedConnectionString(appSettingsPath);
            // Returning here still counts as success, so the base class prints Done and exits with
            // 0.
            if (string.IsNullOrEmpty(provider))
            {
                Console.WriteLine("Repository is not configured.");
                return;
            }

            // A stored string that cannot be parsed throws here, and the base class reports it
            // with exit code 1.
            SqlConnectionStringBuilder csBuiler = new SqlConnectionStringBuilder(provider);
            if (!WindowsAuthentication)
            {
                // Example: a stored User ID of sa is used even if --login gives another name; with
                // no stored User ID, --login is used or asked for.
                Login = string.IsNullOrWhiteSpace(csBuiler?.UserID) ? InputHelper.SetStringIfEmpty(Login, "Login: ") : csBuiler.UserID;
                Password = string.IsNullOrWhiteSpace(csBuiler?.Password) ? InputHelper.SetStringIfEmpty(Password, "Password: ") : csBuiler.Password;
            }
            RepositoryConnectionTypeEnum.RepositoryConnectionType repositoryConnectionType = WindowsAuthentication ? RepositoryConnectionTypeEnum.RepositoryConnectionType.WindowsAuthentication : RepositoryConnectionTypeEnum.RepositoryConnectionType.SqlPassword;

            await repositoryUpgradeService.UpgradeRepository(repositoryConnectionType, Login, Password, provider, ForceRepoUpgrade);
        }
    }
}
