/*
 * Reuses the inherited configuration, passing the connection data and command timeout on
 * unchanged. Its only change is the error text, which now names this warehouse.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.AzureSqlDataWarehouse.Configuration;

namespace Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Configuration
{
    public class ConfigurationData : AzureSqlDataWarehouse.Configuration.ConfigurationData
    {
        public ConfigurationData(IConnectionData connectionData, int commandsTimeout) : base(connectionData, commandsTimeout)
        {
        }

        /// <summary>
        /// Only replaces the message text; the base class decides when it is raised.
        /// </summary>
        protected override string GetErrorMessage()
        {
            return "Wrong type of connection data passed Micorsoft Fabric Data Warehouse";
        }
    }
}
