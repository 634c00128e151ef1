/*
 * Finds repository versions in two ways: from the names of embedded SQL resources, and from the
 * version table of a live database. The three List methods read every resource name from
 * RepositoryFileReader, keep those matching the normal or the patch pattern, parse the numeric
 * part into a RepositoryVersion, and return the result deduplicated and newest first. GetCurrent
 * and GetLowest each open their own connection, read the first row of the version table in
 * descending or ascending order, and build a RepositoryVersion from its columns.
 */
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Scripts;
using Microsoft.Data.SqlClient;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace Brivitro.Repository.Services
{
    public class RepositoryVersionProvider : IRepositoryVersionProvider
    {
        /// <summary>
        /// The version segment must come straight after "Brivitro.Scripts.Scripts.", so patch
        /// resources under "PatchScripts." never match this pattern, because "PatchScripts" is not
        /// made of digits and underscores.
        /// </summary>
        private static readonly Regex upgradeResourcePattern = new Regex(@"Brivitro\.Scripts\.Scripts\.(?<version>[0-9_]+)\..*\.sql$", RegexOptions.IgnoreCase);
        private static readonly Regex patchUpgradeResourcePattern = new Regex(@"Brivitro\.Scripts\.Scripts\.PatchScripts\.(?<version>[0-9_]+)\..*\.sql$", RegexOptions.IgnoreCase);

        public RepositoryVersionProvider() { }

        /// <summary>
        /// Example: an upgrade resource "_1_5" and a patch resource "_1_5_2" give the list (1,5,2),
        /// (1,5,0).
        /// </summary>
        public IList<RepositoryVersion> ListRepositoryAllVersions()
        {
            var resources = RepositoryFileReader.GetManifestResourceNames();

            var upgradeResources = GetRepositoryVersionsFromResources(resources, upgradeResourcePattern);
            var patchResources = GetRepositoryVersionsFromResources(resources, patchUpgradeResourcePattern);

            var combinedCollection = upgradeResources.Concat(patchResources);
            return DistinctAndOrderRepositoryVersions(combinedCollection);
        }

        public IList<RepositoryVersion> ListRepositoryUpgradeVersions()
        {
            var resources = RepositoryFileReader.GetManifestResourceNames();

            var upgradeResources = GetRepositoryVersionsFromResources(resources, upgradeResourcePattern);

            return DistinctAndOrderRepositoryVersions(upgradeResources);
        }

        public IList<RepositoryVersion> ListRepositoryPatchUpgradeVersions()
        {
            var resources = RepositoryFileReader.GetManifestResourceNames();

            var patchResources = GetRepositoryVersionsFromResources(resources, patchUpgradeResourcePattern);

            return DistinctAndOrderRepositoryVersions(patchResources);
        }

        public async Task<RepositoryVersion> GetCurrent(string connectionString)
        {
            using var connection = new SqlConnection(connectionString);

            var query = @"
            SELECT TOP(1) 
                [version], 
                [update], 
                [release],
                [stable]
            FROM 
                [version] 
            ORDER BY 
                [version] desc, 
                [update] desc, 
                [release] desc";

            var command = new SqlCommand(query, connection);

            await command.Connection.OpenAsync();

            var reader = await command.ExecuteReaderAsync();
            reader.Read();
            // Release is cast straight to int here, while stable is read with as, so a NULL in the
            // stable column becomes a null bool?.
            return new RepositoryVersion((int)reader["version"], (int)reader["update"], (int)reader["release"], reader["stable"] as bool?);
        }

        /// <summary>
        /// With ascending order this returns the oldest recorded version, which UpgradesProvider
        /// uses as the repository's creation version.
        /// </summary>
        public async Task<RepositoryVersion> GetLowest(string connectionString)
        {
            using var connection = new SqlConnection(connectionString);

            var query = @"
            SELECT TOP(1) 
                [version], 
                [update], 
                [release],
                [stable]
            FROM 
                [version] 
            ORDER BY 
                [version] asc, 
                [update] asc, 
                [release] asc";

            var command = new SqlCommand(query, connection);

            await command.Connection.OpenAsync();

            var reader = await command.ExecuteReaderAsync();
            reader.Read();
            // SQL Server sorts NULLs first in ascending order, so a row with a NULL release can be
            // the one returned; as int? turns that NULL into 0.
            return new RepositoryVersion((int)reader["version"], (int)reader["update"], (reader["release"] as int?) ?? 0, reader["stable"] as bool?);
        }

        /// <summary>
        /// Builds one RepositoryVersion per matching resource name, in resource order, with
        /// duplicates left in place for the caller to remove.
        /// </summary>
        private IEnumerable<RepositoryVersion> GetRepositoryVersionsFromResources(IEnumerable<string> resources, Regex resourcePattern)
        {
            var patchVersions = new List<RepositoryVersion>();

            foreach (var resource in resources)
            {
                var match = resourcePattern.Match(resource);
                if (match.Success)
                {
                    // Example: the group "_1_5" splits into ["1","5"] once the empty entries are
                    // dropped, which gives (1,5,0). Missing parts default to 0, parts past the
                    // third are ignored, and a number too large for int makes int.Parse throw.
                    var patchVersionNumbers = match.Groups["version"].Value.Split('_', StringSplitOptions.RemoveEmptyEntries);
                    var version = new RepositoryVersion(
                        int.Parse(patchVersionNumbers[0]),
                        patchVersionNumbers.Length >= 2 ? int.Parse(patchVersionNumbers[1]) : 0,
                        patchVersionNumbers.Length >= 3 ? int.Parse(patchVersionNumbers[2]) : 0);
                    patchVersions.Add(version);
                }
            }

            return patchVersions;
        }

        /// <summary>
        /// Several script files for one version collapse into one entry, keyed on the three
        /// numbers, and the result is sorted newest first.
        /// </summary>
        private IList<RepositoryVersion> DistinctAndOrderRepositoryVersions(IEnumerable<RepositoryVersion> data)
        {
            return data
                .DistinctBy(x => (x.Major, x.Minor, x.Build))
                .OrderByDescending(p => p.Major)
                .ThenByDescending(p => p.Minor)
                .ThenByDescending(p => p.Build)
                .ToList();
        }
    }
}
