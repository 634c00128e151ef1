namespace Brivitro.Model.Data.StewardHub.Models
{
    /// <summary>
    /// A table-like object without a primary key, with the documentation it belongs to, for the Steward Hub.
    /// </summary>
    public class PrimaryKeyBaseObjectWithLink : StewardHubObjectWithLink
    {
        /// <summary>Number of rows from the object's statistics; null when not gathered.</summary>
        public long? StatsRowCount { get; set; }
    }
}
