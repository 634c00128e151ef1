namespace Brivitro.Repository.RepositoryAccess
{
    /// <summary>
    /// A repository schema version: the [version], [update] and [release] columns of the version
    /// table, or the numbers in an upgrade script's name ("_3_2" is 3.2.0, "_3_2_1" is 3.2.1).
    /// Versions compare by Major, then Minor, then Build; IsStable takes no part in comparison or
    /// equality.
    /// </summary>
    public class RepositoryVersion
    {
        public int Major { get; }
        public int Minor { get; }
        public int Build { get; }

        /// <summary>
        /// The [stable] flag of the version row; null when the row does not say.
        /// </summary>
        public bool? Stable { get; }

        /// <summary>
        /// False only when the version row is marked unstable; a version without the flag counts
        /// as stable.
        /// </summary>
        public bool IsStable => Stable != false;

        public RepositoryVersion(int major, int minor, int build, bool? stable = null)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Stable = stable;
        }

        public bool IsGreaterThan(RepositoryVersion other) => CompareTo(other.Major, other.Minor, other.Build) > 0;

        public bool IsGreaterOrEqualThan(RepositoryVersion other) => CompareTo(other.Major, other.Minor, other.Build) >= 0;

        public bool IsLowerThan(RepositoryVersion other) => CompareTo(other.Major, other.Minor, other.Build) < 0;

        /// <summary>
        /// Compares with an application version by its first three numbers; the revision is not
        /// looked at, and a missing build number (-1) counts as 0.
        /// </summary>
        public bool IsGreaterThan(Version other) => CompareTo(other.Major, other.Minor, Math.Max(other.Build, 0)) > 0;

        private int CompareTo(int major, int minor, int build)
        {
            if (Major != major)
            {
                return Major.CompareTo(major);
            }
            if (Minor != minor)
            {
                return Minor.CompareTo(minor);
            }
            return Build.CompareTo(build);
        }

        public override bool Equals(object obj)
        {
            return obj is RepositoryVersion other && CompareTo(other.Major, other.Minor, other.Build) == 0;
        }

        public override int GetHashCode() => HashCode.Combine(Major, Minor, Build);

        public override string ToString() => $"{Major}.{Minor}.{Build}";
    }
}
