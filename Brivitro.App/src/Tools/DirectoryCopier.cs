/*
 * Recursively copies a directory tree. It creates the destination, copies this level's files, then
 * repeats for each subdirectory under the same name. With overwrite false, an existing target file
 * makes the copy throw partway through.
 */
using System;
using System.IO;

namespace Brivitro.App.Tools
{
    internal static class DirectoryCopier
    {
        public static void CopyDirectory(string source, string destination, bool overwrite = false)
        {
            Directory.CreateDirectory(destination);
            DirectoryInfo directory = new DirectoryInfo(source);
            foreach (var file in directory.GetFiles())
            {
                file.CopyTo(Path.Combine(destination, file.Name), overwrite);
            }
            foreach (var subDirectory in directory.GetDirectories())
            {
                CopyDirectory(subDirectory.FullName, Path.Combine(destination, subDirectory.Name), overwrite);
            }
        }
    }
}
