/*
 * Checks how UpgradesProvider and UpgradeValidator decide which repository upgrades are pending.
 * UpgradesProvider gets the current and lowest repository versions and the bundled version lists
 * from an IRepositoryVersionProvider, here a fake, and is built with an UpgradeValidator.
 * IsUpgradeRequired takes a candidate version, the repository version with its stable flag, the
 * program version, a fourth version the tests name the creation version, and a forced flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.Interfaces;
using Brivitro.Repository.RepositoryAccess;
using Brivitro.Repository.Services;
using Xunit;

namespace Brivitro.Repository.Tests
{
    public class UpgradesTests
    {
        /// <summary>
        /// Plays a repository database and the upgrade scripts bundled with the program.
        /// </summary>
        private class FakeVersionProvider : IRepositoryVersionProvider
        {
            /// <summary>
            /// Returned as the repository's current version; the connection string is ignored.
            /// </summary>
            public RepositoryVersion Current { get; set; }
            public RepositoryVersion Lowest { get; set; }
            public List<RepositoryVersion> Bundled { get; set; } = new List<RepositoryVersion>();

            public Task<RepositoryVersion> GetCurrent(string connectionString) => Task.FromResult(Current);
            public Task<RepositoryVersion> GetLowest(string connectionString) => Task.FromResult(Lowest);
            /// <summary>
            /// Both the full and the upgrade lists return the same Bundled list.
            /// </summary>
            public IList<RepositoryVersion> ListRepositoryAllVersions() => Bundled;
            public IList<RepositoryVersion> ListRepositoryUpgradeVersions() => Bundled;
            /// <summary>
            /// No patch versions, so only the bundled list can produce upgrades.
            /// </summary>
            public IList<RepositoryVersion> ListRepositoryPatchUpgradeVersions() => new List<RepositoryVersion>();
        }

        /// <summary>
        /// The program version, read from the assembly that holds UpgradesProvider.
        /// </summary>
        private static Version AppVersion => typeof(UpgradesProvider).Assembly.GetName().Version;

        [Fact]
        public async Task PendingUpgradesAreTheNewerBundledVersionsOldestFirst()
        {
            // Bundled versions come newest first, as RepositoryVersionProvider lists them; the
            // program never applies a version newer than itself.
            var provider = new FakeVersionProvider
            {
                Current = new RepositoryVersion(0, 5, 0, true),
                Lowest = new RepositoryVersion(0, 1, 0, true),
                Bundled =
                {
                    new RepositoryVersion(AppVersion.Major + 1, 0, 0),
                    new RepositoryVersion(0, 7, 1),
                    new RepositoryVersion(0, 7, 0),
                    new RepositoryVersion(0, 5, 0),
                    new RepositoryVersion(0, 4, 0),
                }
            };

            // Of the five bundled versions, 0.4.0 and 0.5.0 are not above the stable 0.5.0 and the
            // first one exceeds the program's major version, leaving 0.7.1 and 0.7.0, returned in
            // reverse order.
            var upgrades = await new UpgradesProvider(provider, new UpgradeValidator()).ListPendingUpgrades("unused");

            Assert.Equal(new[] { "0.7.0", "0.7.1" }, upgrades.Select(version => version.ToString()));
        }

        [Fact]
        public async Task NewRepositoryHasNoUpgradeToApply()
        {
            // The version row that the create script writes, read as the upgrade reads it, against the
            // upgrade scripts that the program bundles.
            string script;
            // The create script is read from the resources of the scripts assembly, so the test
            // checks the script the program ships.
            using (var reader = new System.IO.StreamReader(typeof(Brivitro.Scripts.RepositoryFileReader).Assembly
                .GetManifestResourceStream("Brivitro.Scripts.Scripts.1_create_repository.sql")))
            {
                script = reader.ReadToEnd();
            }

            // The pattern captures the first four values of the INSERT into the version table:
            // version, update, release and the single stable digit.
            var row = System.Text.RegularExpressions.Regex.Match(script,
                @"INSERT INTO \[version\] \(\[version\], \[update\], \[release\], \[stable\][^)]*\)\s*VALUES \((\d+), (\d+), (\d+), (\d)");
            // Stable is true only when the fourth value is 1.
            var created = new RepositoryVersion(int.Parse(row.Groups[1].Value), int.Parse(row.Groups[2].Value), int.Parse(row.Groups[3].Value), row.Groups[4].Value == "1");
            var provider = new FakeVersionProvider
            {
                Current = created,
                Lowest = created,
                Bundled = new RepositoryVersionProvider().ListRepositoryAllVersions().ToList()
            };

            var upgrades = await new UpgradesProvider(provider, new UpgradeValidator()).ListPendingUpgrades("unused");

            // An unmatched row would already have made int.Parse throw on an empty group before
            // this line.
            Assert.True(row.Success);
            // The created repository must carry the program's major, minor and build numbers, so a
            // new repository is already at the program version.
            Assert.Equal(new Version(AppVersion.Major, AppVersion.Minor, AppVersion.Build), new Version(created.Major, created.Minor, created.Build));
            // With current and lowest both at the created version, no bundled version may be
            // pending.
            Assert.Empty(upgrades);
        }

        [Fact]
        public void UnstableRepositoryGetsItsOwnVersionAgain()
        {
            var validator = new UpgradeValidator();
            var version = new RepositoryVersion(0, 5, 0);

            // The candidate 0.5.0 equals the repository version: it is required when the
            // repository is marked unstable, so that version is applied again, and not when it is
            // stable.
            Assert.True(validator.IsUpgradeRequired(version, new RepositoryVersion(0, 5, 0, false), AppVersion, new RepositoryVersion(0, 1, 0), false));
            Assert.False(validator.IsUpgradeRequired(version, new RepositoryVersion(0, 5, 0, true), AppVersion, new RepositoryVersion(0, 1, 0), false));
        }

        [Fact]
        public void ForcedUpgradeReappliesOnlyVersionsNewerThanTheCreationVersion()
        {
            var validator = new UpgradeValidator();
            var repoVersion = new RepositoryVersion(0, 5, 0, true);

            // Forced, with creation version 0.4.0: 0.5.0 is newer and is reapplied; with creation
            // version 0.5.0 it is not.
            Assert.True(validator.IsUpgradeRequired(new RepositoryVersion(0, 5, 0), repoVersion, AppVersion, new RepositoryVersion(0, 4, 0), true));
            Assert.False(validator.IsUpgradeRequired(new RepositoryVersion(0, 5, 0), repoVersion, AppVersion, new RepositoryVersion(0, 5, 0), true));
        }
    }
}
