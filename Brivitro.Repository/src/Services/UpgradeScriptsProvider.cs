/*
 * Collects the SQL text for every embedded script belonging to one version. It does this by
 * filtering resource names with a version-specific predicate, sorting them by name and loading
 * each one through RepositoryFileReader.
 */
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Scripts;

namespace Brivitro.Repository.Services
{
    public class UpgradeScriptsProvider : IUpgradeScriptsProvider
    {
        public IList<string> GetUpgradeFileScripts(RepositoryVersion version)
        {
            List<string> scripts = new List<string>();

            foreach (var script in RepositoryFileReader.GetManifestResourceNames().Where(GetScriptNameFilterPredicate("Scripts", version)).OrderBy(name => name).ToList())
            {
                // Example: for "Brivitro.Scripts.Scripts._1_5.a.sql", IndexOf finds the first
                // "Scripts", so the substring is "Scripts.Scripts._1_5.a.sql". Remove drops only
                // the first "Scripts" part, and "Scripts._1_5.a.sql" is then passed to
                // GetSqlFileScripts.
                var startIndex = script.IndexOf("Scripts");
                var resourceParts = script.Substring(startIndex, script.Length - startIndex).Split('.', StringSplitOptions.RemoveEmptyEntries).ToList();
                resourceParts.Remove("Scripts");
                scripts.AddRange(RepositoryFileReader.GetSqlFileScripts(String.Join('.', resourceParts)));
            }

            return scripts;
        }

        /// <summary>
        /// A build of 0 selects normal upgrade scripts; any other build selects patch scripts,
        /// because Contains also matches the "Scripts._" text inside "PatchScripts._".
        /// </summary>
        private Func<string, bool> GetScriptNameFilterPredicate(string scriptsPart, RepositoryVersion version)
        {
            //scenario for normal upgrade
            if (version.Build == 0)
            {
                // Requiring a dot right after the minor number keeps patch scripts such as
                // "_1_5_2." out of a 1.5.0 upgrade.
                return x => x.Contains($"{scriptsPart}._{version.Major}_{version.Minor}.");
            }
            //scenario for patch upgrade
            else
            {
                // The trailing dot keeps build 1 from also matching a build 10 script.
                return x => x.Contains($"{scriptsPart}._{version.Major}_{version.Minor}_{version.Build}.");
            }
        }
    }
}
