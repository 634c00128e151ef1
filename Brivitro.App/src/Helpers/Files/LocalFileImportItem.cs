using System.IO;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Helpers.FileImport;

namespace Brivitro.App.Helpers.Files
{
    /// <summary>
    /// A file on a local or network drive. A missing file throws FileNotFoundException when the
    /// item is made.
    /// </summary>
    public class LocalFileImportItem : ImportItem
    {
        public LocalFileImportItem(string path) : base(path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException($"Couldn't find file: {path}", path);
            }
            IsStream = false;
        }

        public override ImportItem FindDeltaLakeItem()
        {
            DirectoryInfo directory = new FileInfo(Path).Directory;
            while (directory != null)
            {
                if (LocalFolderImportItem.IsDeltaLakeFolder(directory.FullName))
                {
                    return new LocalFolderImportItem(directory.FullName);
                }
                directory = directory.Parent;
            }
            return null;
        }
    }
}
