/*
 * Implements the CLI set command, which writes the connection string kept in the app settings.
 * Option values are bound to the properties from the command line before Run, which first finds
 * the app settings directory. A given string is stored as it is, with IsEncrypted passed along.
 * Otherwise the stored string is read, decrypted and edited through SqlConnectionStringBuilder
 * with only the options that were given, then stored again.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.Interfaces;
using Brivitro.CLI.Tools;
using Brivitro.Repository.Services;
using Brivitro.Settings.Cryptography;
using McMaster.Extensions.CommandLineUtils;
using Microsoft.Data.SqlClient;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("set", Description = "Set connection string")]
    public class SetConnectionStringCMD : CommandLine
    {
        #region Options

        /// <summary>
        /// When this is given, every other option except IsEncrypted is ignored, because Run stores
        /// this value without parsing it.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "connectionString", ShortName = "cs", ShowInHelpText = true, Description = "Decrypted connection string. The value should be enclosed in double quotation marks.", ValueName = "")]
        public string ConnectionString { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "user", ShortName = "u", ShowInHelpText = true, Description = "Connection string user id.", ValueName = "")]
        public string User { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "password", ShortName = "p", ShowInHelpText = true, Description = "SQL Server password.", ValueName = "")]
        public string Password { get; set; }

        /// <summary>
        /// Takes a value such as true; false or an absent option leaves the stored integrated
        /// security setting as it is.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "windowsAuthentication", ShortName = "wa", ShowInHelpText = true, Description = "Use windows authentication, otherwise provide sql server credentials.", ValueName = "")]
        public bool WindowsAuthentication { get; set; }

        [Option(CommandOptionType.SingleValue, LongName = "timeout", ShortName = "t", ShowInHelpText = true, Description = "Connection string commands timeout.", ValueName = "")]
        public int Timeout { get; set; }

        /// <summary>
        /// Hidden from help and used only together with a full connection string, where it tells
        /// the settings service whether that string is already encrypted.
        /// </summary>
        [Option(CommandOptionType.SingleValue, LongName = "isEncrypted", ShortName = "ie", ShowInHelpText = false, ValueName = "")]
        public bool IsEncrypted { get; set; }
        #endregion

        private readonly IAppSettingsService appSettingsService;
        private readonly IConnectionStringReader connectionStringReader;
        private string appSettingsPath;

        public SetConnectionStringCMD(IAppSettingsService appSettingsService, IConnectionStringReader connectionStringReader)
        {
            this.appSettingsService = appSettingsService;
            this.connectionStringReader = connectionStringReader;
        }

        /// <summary>
        /// A passed string replaces the stored one as given; without it, only the supplied options
        /// change the stored string.
        /// </summary>
        public override void Run()
        {
            appSettingsPath = InputHelper.GetAppsettingsDirectoryPath();
            if (!string.IsNullOrEmpty(this.ConnectionString))
            {
                appSettingsService.ChangeConfigConnectionString(this.ConnectionString, appSettingsPath, IsEncrypted);
            }
            else
            {
                // The stored value is encrypted, so it is decrypted before parsing; a malformed
                // result makes the builder throw, and Run does not catch it.
                var encryptedConnectionString = connectionStringReader.GetConnectionString(appSettingsPath);
                var connectionStringParams = SimpleAES.GetDecrypted(encryptedConnectionString);
                // When saved again, the builder writes each key under its own keyword name, so the
                // saved text can differ from the original even when no option changed anything.
                var connectionString = new SqlConnectionStringBuilder(connectionStringParams);
                if (WindowsAuthentication)
                {
                    // Switching on integrated security leaves any stored user and password in
                    // place.
                    connectionString.IntegratedSecurity = true;
                }
                // Blank user or password options keep the stored values, so either one can be
                // changed alone.
                if (!string.IsNullOrEmpty(User))
                {
                    connectionString.UserID = User;
                }
                if (!string.IsNullOrEmpty(Password))
                {
                    connectionString.Password = Password;
                }
                // Zero or a negative value keeps the stored command timeout.
                if (Timeout > 0)
                {
                    connectionString.CommandTimeout = Timeout;
                }
                // Stored with the not-encrypted flag, so the service handles it as plain text.
                appSettingsService.ChangeConfigConnectionString(connectionString.ConnectionString, appSettingsPath, false);
            }
        }
    }
}
