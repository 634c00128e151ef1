namespace Brivitro.App.Data.MetadataServer.Repositories.StewardHub
{
    /// <summary>
    /// A column linked to a lookup together with the settings of the database it belongs to, read
    /// to decide whether values can be taken from that database by profiling.
    /// </summary>
    public class ColumnInfoForProfilingVerification
    {
        public int? LookupId { get; set; }

        public string DatabaseType { get; set; }

        public int DatabaseId { get; set; }

        public bool IsCustomConnector { get; set; }

        public string CustomConnectorFilePath { get; set; }

        public int? CustomConnectorId { get; set; }
    }
}
