using System.IO;
using System.Text.Json;
using Brivitro.App.Helpers.Licenses;
using Brivitro.ConfigurationFileHelperLibrary;

namespace Brivitro.App.LoginFormTools.Tools.Licenses
{
    /// <summary>
    /// Keeps which licence file and which of its licences were used last, in the user's
    /// configuration folder. The licence itself is verified again whenever it is read back.
    /// </summary>
    public static class LicenseFileDataHelper
    {
        private const string LICENSE_FILE_DATA_FILE_NAME = "LicenseFileData.json";

        private class StoredLicenseFileData
        {
            public string LicenseFile { get; set; }

            public FileLicenseModel FileLicenseModel { get; set; }
        }

        private static string FilePath => Path.Combine(ConfigurationFileHelper.GetConfFolderPath(), LICENSE_FILE_DATA_FILE_NAME);

        /// <summary>
        /// Saves the licence file path and the chosen licence; with no licence chosen the saved data
        /// is removed.
        /// </summary>
        public static void Save(string licenseFile, FileLicenseModel fileLicenseModel)
        {
            if (fileLicenseModel == null)
            {
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                return;
            }

            var data = new StoredLicenseFileData { LicenseFile = licenseFile, FileLicenseModel = fileLicenseModel };
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
        }
    }
}
