/*
 * Holds the enum naming each page of the login window, nested in a static class so it is written
 * as LoginFormPageEnum.LoginFormPage.
 */
namespace Brivitro.App.LoginFormTools.Tools.Enums
{
    public static class LoginFormPageEnum
    {
        public enum LoginFormPage
        {
            /// <summary>
            /// MainForm is the first member, value 0, so it is the default for an unset page.
            /// </summary>
            MainForm,
            SignIn,
            AccessCode,
            Licenses,
            FileLicenses,
            GettingStarted,
            Recent,
            ConnectToServerRepository,
            CreateOrReuseServerRepository,
            CreateNewServerRepository,
            CreateRepositoryProgress,
            LocalServerInstallation,
            LocalServerInstallationProgress,
            UpgradeServerRepository,
            UpgradeServerRepositoryConnectedUsers,
            UpgradeRepositoryProgress,
            OperationCompletedSuccessfully,
            OperationCompletedNotSuccessfully
        }
    }
}
