using Brivitro.App.Tools.MessageBoxes;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Checks made before a change is written to the repository.
    /// </summary>
    public static class Licenses
    {
        /// <summary>
        /// The repository must still have the version the program signed in to; another program may
        /// have upgraded it since. On a mismatch the reason is shown and false returned.
        /// </summary>
        public static bool CheckRepositoryVersionAfterLogin()
        {
            if (StaticData.LicenseHelper.CheckRepositoryVersion(ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build, out var message, out _))
            {
                return true;
            }

            StaticData.MessageBoxProvider?.ShowError(message, "Repository version");
            return false;
        }
    }
}
