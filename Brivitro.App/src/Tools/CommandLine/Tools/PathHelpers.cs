using System;
using System.IO;
using System.Text.RegularExpressions;
using Brivitro.Model.Tools;

namespace Brivitro.App.Tools.CommandLine.Tools;

static class PathHelpers
{
    private static readonly Regex dateTimePlaceholder = new Regex(@"\{DateTime:(?<format>[^}]*)\}", RegexOptions.Compiled);

    /// <summary>
    /// Fills in the placeholder {DateTime:format} (the time now), then those of ParserHelper.ParseFolder
    /// ({BrivitroAppData}, {MyDocuments}) and this system's directory separator.
    /// </summary>
    public static string FillPlaceholders(string path)
    {
        var now = DateTime.Now;
        path = dateTimePlaceholder.Replace(path, match => now.ToString(match.Groups["format"].Value));
        return ParserHelper.ParseFolder(path);
    }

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
