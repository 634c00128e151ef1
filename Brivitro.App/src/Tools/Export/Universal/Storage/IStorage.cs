using System.IO;

namespace Brivitro.App.Tools.Export.Universal.Storage
{
    /// <summary>
    /// Files that can also be written, such as the destination of an export. Folders are made as
    /// files are written into them.
    /// </summary>
    public interface IStorage : IReadStorage
    {
        /// <summary>
        /// Where the files are, for showing to the user.
        /// </summary>
        string Location { get; }

        Stream OpenWrite(string path);

        void WriteText(string path, string text);

        /// <summary>
        /// Copies every file of the source into this storage under the same paths, replacing files
        /// that are there.
        /// </summary>
        void CopyFrom(IReadStorage source);
    }
}
