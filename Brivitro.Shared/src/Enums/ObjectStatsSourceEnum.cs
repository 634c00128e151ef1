namespace Brivitro.Shared.Enums
{
    /// <summary>
    /// Where the row count and statistics of an object come from: the source's own dictionary
    /// (read during import) or profiling.
    /// </summary>
    public static class ObjectStatsSourceEnum
    {
        public enum ObjectStatsSource
        {
            Dictionary,
            Profiling
        }

        /// <summary>
        /// The text stored in the repository's stats_source column.
        /// </summary>
        public static string ValueToString(ObjectStatsSource? source)
        {
            return source?.ToString();
        }

        public static ObjectStatsSource? StringToValue(string source)
        {
            return System.Enum.TryParse(source, true, out ObjectStatsSource value) ? value : null;
        }
    }
}
