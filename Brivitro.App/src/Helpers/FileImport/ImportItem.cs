using System.IO;
using Brivitro.App.Import.DataLake;
using Brivitro.App.Import.DataLake.Model;

namespace Brivitro.App.Helpers.FileImport
{
    /// <summary>
    /// One file (or folder) to import. A local item is read from its path; an item from a remote
    /// store is read as a stream (IsStream) or through a temporary copy that GetFile saves.
    /// </summary>
    public abstract class ImportItem
    {
        protected ImportItem(string path)
        {
            Path = path;
            if (!string.IsNullOrEmpty(path))
            {
                Name = System.IO.Path.GetFileName(path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));
                Location = System.IO.Path.GetFullPath(path);
            }
        }

        /// <summary>
        /// The file or folder name, shown as the name of the imported object.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Where the item lives, stored as the imported object's location.
        /// </summary>
        public string Location { get; protected set; }

        /// <summary>
        /// The path the item is opened by.
        /// </summary>
        public string Path { get; protected set; }

        /// <summary>
        /// True while the item is read as a stream rather than from a file on disk.
        /// </summary>
        public bool IsStream { get; protected set; }

        /// <summary>
        /// True for a folder (a Delta Lake table) rather than a file.
        /// </summary>
        public virtual bool IsFolder => false;

        /// <summary>
        /// Whether the file read was a temporary copy that must be deleted after the import.
        /// </summary>
        public virtual bool DeleteFileAfterImport => false;

        /// <summary>
        /// Ties a model read from this item to it, and fills the location and date the format
        /// reader cannot know.
        /// </summary>
        public virtual void CorrectObjectModelAfterImport(ObjectModel oM)
        {
            oM.ImportItem = this;
            if (string.IsNullOrEmpty(oM.Location))
            {
                oM.Location = Location;
            }
            if (!IsStream && !IsFolder && !string.IsNullOrEmpty(Path) && File.Exists(Path))
            {
                oM.LastModificationDate = File.GetLastWriteTime(Path);
            }
        }

        public virtual FileInfo GetFile()
        {
            return new FileInfo(Path);
        }

        /// <summary>
        /// Copies the item into the folder and returns the copy.
        /// </summary>
        public virtual FileInfo SaveTemporaryFile(DirectoryInfo directoryInfo)
        {
            string temporaryPath = GetTemporaryFilePath(directoryInfo, Name);
            File.Copy(Path, temporaryPath, true);
            return new FileInfo(temporaryPath);
        }

        protected string GetTemporaryFilePath(DirectoryInfo directoryInfo, string fileName)
        {
            if (!directoryInfo.Exists)
            {
                directoryInfo.Create();
            }
            return System.IO.Path.Combine(directoryInfo.FullName, fileName);
        }

        public virtual void DeleteTemporaryFiles()
        {
        }

        /// <summary>
        /// The Delta Lake table the item belongs to (the nearest folder holding a _delta_log
        /// folder), or null when it belongs to none.
        /// </summary>
        public abstract ImportItem FindDeltaLakeItem();

        public virtual Stream CreateStream()
        {
            return File.OpenRead(Path);
        }
    }
}
