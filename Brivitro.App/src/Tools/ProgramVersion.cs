using System;
using System.IO;
using System.Reflection;

namespace Brivitro.App.Tools
{
    /// <summary>
    /// The version of the running program, read from the assembly version of Brivitro.App.
    /// </summary>
    public static class ProgramVersion
    {
        private static readonly Version version = typeof(ProgramVersion).Assembly.GetName().Version ?? new Version(0, 0, 0, 0);

        public static int Major => version.Major;

        public static int Minor => version.Minor;

        public static int Build => version.Build;

        /// <summary>
        /// Empty for a release build; a prerelease names its kind in the informational version after
        /// a dash (for example "10.2.1-beta" gives "beta").
        /// </summary>
        public static string ReleaseType
        {
            get
            {
                var informationalVersion = typeof(ProgramVersion).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
                if (string.IsNullOrEmpty(informationalVersion))
                {
                    return string.Empty;
                }

                var plusIndex = informationalVersion.IndexOf('+');
                if (plusIndex >= 0)
                {
                    informationalVersion = informationalVersion.Substring(0, plusIndex);
                }

                var dashIndex = informationalVersion.IndexOf('-');
                return dashIndex >= 0 ? informationalVersion.Substring(dashIndex + 1) : string.Empty;
            }
        }

        public static string Version => $"{Major}.{Minor}";

        public static string VersionWithBuild => $"{Major}.{Minor}.{Build}";

        /// <summary>
        /// The version with build and the date the program file was written, e.g. "10.2.1 (2024-05-31)".
        /// </summary>
        public static string VersionWithBuildAndDate
        {
            get
            {
                var location = typeof(ProgramVersion).Assembly.Location;
                var date = string.IsNullOrEmpty(location) || !File.Exists(location) ? DateTime.Today : File.GetLastWriteTime(location);
                return $"{VersionWithBuild} ({date:yyyy-MM-dd})";
            }
        }
    }
}
