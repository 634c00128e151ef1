using System;
using System.IO;
using System.Text.Json;

namespace Brivitro.ConfigurationFileHelperLibrary
{
    /// <summary>
    /// Locates the per-user configuration folder of Brivitro and the login information file kept there.
    /// </summary>
    public static class ConfigurationFileHelper
    {
        private const string CONF_FOLDER_NAME = "Brivitro";
        private const string CONF_FILE_NAME_FORMAT = "Brivitro{0}.conf";

        /// <summary>
        /// The Brivitro folder under the user's application data folder (%APPDATA%\Brivitro on Windows,
        /// ~/.config/Brivitro on Linux), created when it does not exist yet.
        /// </summary>
        public static string GetConfFolderPath()
        {
            var confFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
                CONF_FOLDER_NAME);
            Directory.CreateDirectory(confFolderPath);
            return confFolderPath;
        }

        /// <summary>
        /// The login information file of the given major program version, e.g. Brivitro10.conf.
        /// </summary>
        public static string GetConfPath(int majorVersion)
        {
            return Path.Combine(GetConfFolderPath(), string.Format(CONF_FILE_NAME_FORMAT, majorVersion));
        }

        /// <summary>
        /// Writes the login information back to the file it was read from (its <see cref="LoginInfo.ConfPath"/>),
        /// creating the configuration folder when needed. Login information without a file is not written.
        /// </summary>
        public static void SetLicenseInfo(LoginInfo loginInfo)
        {
            if (string.IsNullOrEmpty(loginInfo?.ConfPath))
            {
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(loginInfo.ConfPath));
            File.WriteAllText(loginInfo.ConfPath, JsonSerializer.Serialize(loginInfo, new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
