using System.Collections.Generic;
using System.IO;

namespace Brivitro.App.Tools.Export.Universal.Storage
{
    /// <summary>
    /// Files that can be read by their path relative to the storage's root (with "/" between
    /// folders), such as the files of a template.
    /// </summary>
    public interface IReadStorage
    {
        bool Exists(string path);

        Stream OpenRead(string path);

        string ReadText(string path);

        /// <summary>
        /// The paths of all files under the folder (the whole storage by default).
        /// </summary>
        IEnumerable<string> ListFiles(string folder = "");
    }
}
