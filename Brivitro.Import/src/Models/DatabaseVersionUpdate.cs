using System.Text.RegularExpressions;

namespace Brivitro.Import.Models
{
    /// <summary>
    /// Version of a source server: major version, update (minor) and build.
    /// </summary>
    public class DatabaseVersionUpdate
    {
        public DatabaseVersionUpdate()
        {
        }

        /// <summary>
        /// Reads the first "major.minor.build" run of digits in the text; missing parts stay 0, and
        /// text without digits gives 0.0.0. For example "2.1.0-rc1" gives 2, 1, 0.
        /// </summary>
        public DatabaseVersionUpdate(string versionText)
        {
            var match = Regex.Match(versionText ?? string.Empty, @"(\d+)(?:\.(\d+))?(?:\.(\d+))?");
            if (match.Success)
            {
                Version = int.Parse(match.Groups[1].Value);
                Update = match.Groups[2].Success ? int.Parse(match.Groups[2].Value) : 0;
                Build = match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : 0;
            }
        }

        public int Version { get; set; }

        public int Update { get; set; }

        public int Build { get; set; }

        /// <summary>
        /// Orders versions by Version, then Update, then Build. A comparison with a missing
        /// (null) bound is false, so an open end of a supported range never rejects a version.
        /// </summary>
        private static int? Compare(DatabaseVersionUpdate left, DatabaseVersionUpdate right)
        {
            if (left is null || right is null)
                return null;
            int result = left.Version.CompareTo(right.Version);
            if (result == 0)
                result = left.Update.CompareTo(right.Update);
            if (result == 0)
                result = left.Build.CompareTo(right.Build);
            return result;
        }

        public static bool operator <(DatabaseVersionUpdate left, DatabaseVersionUpdate right) => Compare(left, right) < 0;

        public static bool operator >(DatabaseVersionUpdate left, DatabaseVersionUpdate right) => Compare(left, right) > 0;

        public static bool operator <=(DatabaseVersionUpdate left, DatabaseVersionUpdate right) => Compare(left, right) <= 0;

        public static bool operator >=(DatabaseVersionUpdate left, DatabaseVersionUpdate right) => Compare(left, right) >= 0;
    }
}
