namespace Brivitro.DataSources.Base.Models
{
    // A variant of the basic connection made up of:
    //   * connection type
    public class ConnectionDataOracle : ConnectionData
    {
        /// <summary>
        /// Connection type string used by Oracle connectors.
        /// </summary>
        public string ConnectionType { get; set; }
    }
}
