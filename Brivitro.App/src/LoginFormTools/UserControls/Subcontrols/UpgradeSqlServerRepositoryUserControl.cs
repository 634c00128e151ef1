using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Scripts;

namespace Brivitro.App.LoginFormTools.UserControls.Subcontrols
{
    /// <summary>
    /// The login form's page that upgrades a SQL Server repository. Only the listing of the upgrade
    /// scripts is part of the program so far.
    /// </summary>
    public class UpgradeSqlServerRepositoryUserControl : UserControl
    {
        /// <summary>
        /// A folder of upgrade scripts is named by the version it upgrades to: "_3_2" is 3.2.0 and
        /// "_3_2_1" the patch 3.2.1 (as the embedded scripts are, see UpgradeScriptsProvider).
        /// </summary>
        private static readonly Regex versionFolderRegex = new Regex(@"^_(\d+)_(\d+)(?:_(\d+))?$", RegexOptions.Compiled);

        /// <summary>
        /// The .sql files of the version folders under <paramref name="scriptsFolderPath"/> that
        /// upgrade the repository to the application's version: versions above the repository's
        /// (from the last stable version when that is lower; the repository's own version too when
        /// <paramref name="includeRepositoryVersion"/> is set) up to the application's. Ordered by
        /// version, then by file name; the filter, when given, keeps only the scripts it accepts.
        /// A missing folder gives none.
        /// </summary>
        public static List<ScriptFile> GetUpgradeScriptFiles(RepositoryVersion applicationVersion, RepositoryVersion repositoryVersion,
            RepositoryVersion stableRepositoryVersion, Func<ScriptFile, bool> scriptFilter, string scriptsFolderPath, bool includeRepositoryVersion)
        {
            var result = new List<ScriptFile>();
            if (string.IsNullOrEmpty(scriptsFolderPath) || !Directory.Exists(scriptsFolderPath))
            {
                return result;
            }

            RepositoryVersion lowerVersion = stableRepositoryVersion != null && stableRepositoryVersion.IsLowerThan(repositoryVersion)
                ? stableRepositoryVersion
                : repositoryVersion;

            var folders = new List<(RepositoryVersion Version, string Path)>();
            foreach (string folder in Directory.GetDirectories(scriptsFolderPath))
            {
                Match match = versionFolderRegex.Match(Path.GetFileName(folder));
                if (!match.Success)
                {
                    continue;
                }

                var version = new RepositoryVersion(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value),
                    match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : 0);
                bool isAboveRepository = version.IsGreaterThan(lowerVersion) || (includeRepositoryVersion && version.Equals(lowerVersion));
                if (isAboveRepository && !version.IsGreaterThan(applicationVersion))
                {
                    folders.Add((version, folder));
                }
            }

            foreach (var folder in folders.OrderBy(x => x.Version.Major).ThenBy(x => x.Version.Minor).ThenBy(x => x.Version.Build))
            {
                foreach (string file in Directory.GetFiles(folder.Path, "*.sql", SearchOption.AllDirectories).OrderBy(x => x, StringComparer.Ordinal))
                {
                    var script = new ScriptFile { FilePath = file, RepositoryVersion = folder.Version };
                    if (scriptFilter == null || scriptFilter(script))
                    {
                        result.Add(script);
                    }
                }
            }

            return result;
        }
    }
}
