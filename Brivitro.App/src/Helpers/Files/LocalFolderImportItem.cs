/*
 * Wraps a local or network folder as an import item that can only be used as a folder: asking it
 * for a file or a stream throws IOException. FindDeltaLakeItem looks upward for the nearest folder
 * holding a _delta_log subfolder, so a path inside a Delta Lake table resolves to the table's
 * root.
 */
using System.IO;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Helpers.FileImport;

namespace Brivitro.App.Helpers.Files
{
    /// <summary>
    /// A folder on a local or network drive, imported as a Delta Lake table. A missing folder
    /// throws DirectoryNotFoundException when the item is made.
    /// </summary>
    public class LocalFolderImportItem : ImportItem
    {
        public const string DELTA_LOG_FOLDER = "_delta_log";

        public LocalFolderImportItem(string path) : base(path)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException($"Couldn't find folder: {path}");
            }
            IsStream = false;
        }

        public override bool IsFolder => true;

        public DirectoryInfo GetDirectory()
        {
            return new DirectoryInfo(Path);
        }

        public static bool IsDeltaLakeFolder(string path)
        {
            // A folder counts as a table only when it directly contains the log folder; a missing
            // path gives false.
            return Directory.Exists(System.IO.Path.Combine(path, DELTA_LOG_FOLDER));
        }

        public override ImportItem FindDeltaLakeItem()
        {
            DirectoryInfo directory = new DirectoryInfo(Path);
            // Walks parent by parent up to the root. For a/table/part=1 with the log in a/table,
            // the first check fails and the second returns an item for a/table; with no log
            // anywhere the result is null.
            while (directory != null)
            {
                if (IsDeltaLakeFolder(directory.FullName))
                {
                    // Returns this same item when the folder itself is the table.
                    return directory.FullName == new DirectoryInfo(Path).FullName ? this : new LocalFolderImportItem(directory.FullName);
                }
                directory = directory.Parent;
            }
            return null;
        }

        public override FileInfo GetFile()
        {
            throw new IOException($"{Path} is a folder, not a file.");
        }

        public override Stream CreateStream()
        {
            throw new IOException($"{Path} is a folder, not a file.");
        }
    }
}
