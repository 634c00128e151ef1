using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Model.Enums;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// Folders the program offers for its files, and making names safe for them.
    /// </summary>
    public static class Paths
    {
        // Characters Windows does not allow in a path, and those it further forbids in a file name.
        // They are fixed here rather than read from Path, which on Linux allows nearly everything,
        // so that names are the same whichever system writes them.
        private static readonly char[] invalidPathCharacters =
            new[] { '"', '<', '>', '|', '*', '?' }.Concat(Enumerable.Range(0, 32).Select(c => (char)c)).ToArray();
        private static readonly char[] invalidFileNameCharacters =
            invalidPathCharacters.Concat(new[] { '\\', '/', ':' }).ToArray();

        /// <summary>
        /// Replaces every character that cannot stand in a file name (isFileName, the default, which
        /// also removes \, / and :) or in a path (otherwise) with the replacement. Null stays null.
        /// </summary>
        public static string RemoveInvalidFilePathCharacters(string text, string replacement, bool isFileName = true)
        {
            if (text == null)
            {
                return null;
            }

            var invalid = isFileName ? invalidFileNameCharacters : invalidPathCharacters;
            return string.Concat(text.Select(c => invalid.Contains(c) ? replacement ?? string.Empty : c.ToString()));
        }

        /// <summary>
        /// The folder offered for documentation and exports: the user's documents folder.
        /// </summary>
        public static string GetDefaultDocumentationPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.DoNotVerify);
        }

        /// <summary>
        /// The folder of the user's own documentation templates of a format
        /// ({application data}\Brivitro\Templates\{FORMAT}), created when missing.
        /// </summary>
        public static string GetUserTemplatesPath(DocFormatEnum.DocFormat docFormat)
        {
            var path = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
                "Brivitro", "Templates", DocFormatEnum.TypeToString(docFormat));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Opens a saved file with the program the system assigns to it; a failure is shown through
        /// the message box provider.
        /// </summary>
        public static void OpenSavedFile(string path, IMessageBoxProvider messageBoxProvider)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                messageBoxProvider?.ShowException(ex, $"Unable to open the file {path}.");
            }
        }
    }
}
