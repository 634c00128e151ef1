/*
 * Reads and writes files below one root folder, taking paths relative to it with '/' as separator.
 * Every member resolves its path through GetFullPath, which refuses any path that ends up outside
 * the root. Writes create missing folders first, and CopyFrom streams every file of another
 * storage to the same relative path here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Brivitro.App.Tools.Export.Universal.Storage
{
    /// <summary>
    /// A storage in a folder of the file system. Paths may not leave the folder.
    /// </summary>
    public class DirectoryStorage : IStorage
    {
        public DirectoryStorage(string rootPath)
        {
            RootPath = Path.GetFullPath(rootPath);
        }

        public string RootPath { get; }

        public string Location => RootPath;

        public bool Exists(string path)
        {
            return File.Exists(GetFullPath(path));
        }

        public Stream OpenRead(string path)
        {
            return File.OpenRead(GetFullPath(path));
        }

        public string ReadText(string path)
        {
            return File.ReadAllText(GetFullPath(path), Encoding.UTF8);
        }

        public IEnumerable<string> ListFiles(string folder = "")
        {
            var fullFolder = GetFullPath(folder);
            if (!Directory.Exists(fullFolder))
            {
                return Enumerable.Empty<string>();
            }

            // Returned paths are relative to the root rather than to folder, use '/', and include
            // subfolders: with folder "a", the file root/a/b/c.txt comes back as "a/b/c.txt".
            // Ordinal sorting keeps the same order under every culture.
            return Directory.EnumerateFiles(fullFolder, "*", SearchOption.AllDirectories)
                .Select(file => Path.GetRelativePath(RootPath, file).Replace(Path.DirectorySeparatorChar, '/'))
                .OrderBy(file => file, StringComparer.Ordinal)
                .ToList();
        }

        public Stream OpenWrite(string path)
        {
            var fullPath = GetFullPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            return File.Create(fullPath);
        }

        public void WriteText(string path, string text)
        {
            var fullPath = GetFullPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            // Null text gives an empty file, and the encoding writes no byte order mark.
            File.WriteAllText(fullPath, text ?? string.Empty, new UTF8Encoding(false));
        }

        public void CopyFrom(IReadStorage source)
        {
            // Files already here with the same path are overwritten, and files that exist only
            // here are kept.
            foreach (var file in source.ListFiles())
            {
                using var input = source.OpenRead(file);
                using var output = OpenWrite(file);
                input.CopyTo(output);
            }
        }

        private string GetFullPath(string path)
        {
            // A null path means the root itself. The separator appended to the root stops a
            // sibling of root "/out" from being accepted: "../outx/a" resolves to "/outx/a", which
            // does not start with "/out/". The check is ordinal, so case matters.
            var fullPath = Path.GetFullPath(Path.Combine(RootPath, (path ?? string.Empty).Replace('/', Path.DirectorySeparatorChar)));
            var root = RootPath.EndsWith(Path.DirectorySeparatorChar) ? RootPath : RootPath + Path.DirectorySeparatorChar;
            if (fullPath != RootPath && !fullPath.StartsWith(root, StringComparison.Ordinal))
            {
                throw new ArgumentException($"The path {path} leaves the folder {RootPath}.", nameof(path));
            }
            return fullPath;
        }
    }
}
