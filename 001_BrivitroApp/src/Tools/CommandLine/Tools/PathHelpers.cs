using System.IO;

namespace Brivitro.App.Tools.CommandLine.Tools;

static class PathHelpers
{
    /// <summary>
    /// Rooted, null or empty paths pass through; others resolve against basePath's directory.
    /// </summary>
    public static string GetRootedOrRelative(string basePath, string path)
    {
        if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
        {
            return path;
        }

        return Path.Combine(Path.GetDirectoryName(basePath), path);
    }
}
