/*
 * Clears the stored connection string by passing an empty value, together with the settings
 * directory, to the settings service.
 */
using Brivitro.CLI.CommandLines.Base;
using Brivitro.CLI.Tools;
using Brivitro.Repository.Services;
using McMaster.Extensions.CommandLineUtils;

namespace Brivitro.CLI.CommandLines.ConnectionString
{
    [Command("clear", Description = "Clear connection string")]
    public class ClearConnectionStringCMD : CommandLine
    {
        private readonly IAppSettingsService appSettingsService;
        private string appSettingsPath;

        public ClearConnectionStringCMD(IAppSettingsService appSettingsService)
        {
            this.appSettingsService = appSettingsService;
        }

        public override void Run()
        {
            // The directory is resolved on each run; an empty result means no settings file was
            // found.
            appSettingsPath = InputHelper.GetAppsettingsDirectoryPath();
            appSettingsService.ChangeConfigConnectionString(string.Empty, appSettingsPath, false);
        }
    }
}
