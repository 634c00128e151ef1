namespace Brivitro.DataSources.Base.Models
{
    // A variant of the basic connection made up of:
    //   * Host
    //   * Configuration file path
    public class ConnectionDataBigQuery : ConnectionData
    {
        /// <summary>
        /// Used by BigQuery connectors alongside a configuration file.
        /// </summary>
        public string Host { get; set; }
        public string ConfigurationFilePath { get; set; }
    }
}
