namespace Brivitro.DataSources.Base.Models
{
    // A variant of the basic connection:
    //   * Set up a connection to be serverless or not.
    public class ConnectionDataAzureSqlDataWarehouse : ConnectionData
    {
        /// <summary>
        /// True when the target pool is serverless.
        /// </summary>
        public bool IsServerlessPoolType { get; set; }
    }
}
