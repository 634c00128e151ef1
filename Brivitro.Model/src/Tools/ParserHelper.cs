using System;
using System.IO;

namespace Brivitro.Model.Tools
{
    /// <summary>
    /// Turns the folder paths stored in settings into real paths. Stored paths may hold the
    /// placeholders {BrivitroAppData} (Brivitro's folder in the machine-wide application data) and
    /// {MyDocuments}, and are written with backslashes.
    /// </summary>
    public static class ParserHelper
    {
        public const string BrivitroAppDataPlaceholder = "{BrivitroAppData}";
        public const string MyDocumentsPlaceholder = "{MyDocuments}";

        /// <summary>
        /// Fills in the placeholders and uses this system's directory separator. Null stays null.
        /// </summary>
        public static string ParseFolder(string folder)
        {
            if (folder == null)
            {
                return null;
            }

            var brivitroAppData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify),
                "Brivitro");
            var parsed = folder
                .Replace(BrivitroAppDataPlaceholder, brivitroAppData, StringComparison.OrdinalIgnoreCase)
                .Replace(MyDocumentsPlaceholder, Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), StringComparison.OrdinalIgnoreCase);
            return parsed.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
