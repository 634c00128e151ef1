/*
 * Finds the templates kept as direct subfolders of one folder. A subfolder counts only if it holds
 * the manifest file, and the result is sorted by subfolder path. Each template is told whether the
 * folder is the user templates folder for HTML.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brivitro.Model.Enums;

namespace Brivitro.App.Tools.Export.Universal.Explorers
{
    /// <summary>
    /// The templates in the subfolders of a folder: each subfolder with a template.json is one
    /// template. A missing folder has none.
    /// </summary>
    public class LocalTemplatesExplorer : ITemplatesExplorer
    {
        private readonly string folderPath;

        public LocalTemplatesExplorer(string folderPath)
        {
            this.folderPath = folderPath;
        }

        public IEnumerable<ITemplate> List()
        {
            // A null, empty or missing folder yields an empty list instead of an error.
            if (string.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
            {
                return Enumerable.Empty<ITemplate>();
            }

            var isUserDirectory = IsUserTemplatesDirectory(folderPath);
            return Directory.EnumerateDirectories(folderPath)
                .Where(folder => File.Exists(Path.Combine(folder, LocalTemplate.MANIFEST_FILE_NAME)))
                .OrderBy(folder => folder)
                .Select(folder => (ITemplate)new LocalTemplate(folder, isUserDirectory))
                .ToList();
        }

        private static bool IsUserTemplatesDirectory(string path)
        {
            // Both paths are made absolute and stripped of a trailing separator, so "/t/" and "/t"
            // match. The comparison is ordinal and so case-sensitive.
            var userPath = Path.GetFullPath(Paths.GetUserTemplatesPath(DocFormatEnum.DocFormat.HTML)).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar), userPath);
        }
    }
}
