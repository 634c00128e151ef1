using System;
using System.IO;
using System.Linq;

namespace Brivitro.Import.Helpers.Files
{
    /// <summary>
    /// Where the program keeps its temporary files, and finding files shipped beside it.
    /// </summary>
    public static class FilesHelper
    {
        private const string TEMP_DIRECTORY_NAME = "Brivitro";

        /// <summary>
        /// The program's folder under the user's temporary folder; it is created when missing.
        /// </summary>
        public static DirectoryInfo GetDefaultTempDirectory()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), TEMP_DIRECTORY_NAME));
        }

        /// <summary>
        /// The full path of a file in a subfolder of the program's folder (searched through the
        /// subfolder's own subfolders as well), or null when no such file is there.
        /// </summary>
        public static string FindFileLocationInBrivitroSubdirectories(string fileName, string subdirectory)
        {
            string directory = Path.Combine(AppContext.BaseDirectory, subdirectory ?? string.Empty);
            if (!Directory.Exists(directory))
                return null;

            return Directory.EnumerateFiles(directory, fileName, SearchOption.AllDirectories).FirstOrDefault();
        }
    }
}
