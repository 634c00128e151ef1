namespace Brivitro.App.DatabasesSupport
{
    /// <summary>
    /// One database of a Hive metastore, named within its catalog.
    /// </summary>
    public class HiveDatabaseInfo
    {
        public string CatalogName { get; set; }

        public string DatabaseName { get; set; }

        /// <summary>
        /// "catalog.database", or the database name alone when there is no catalog; this is what
        /// a picker shows.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(CatalogName) ? DatabaseName : $"{CatalogName}.{DatabaseName}";
        }
    }
}
