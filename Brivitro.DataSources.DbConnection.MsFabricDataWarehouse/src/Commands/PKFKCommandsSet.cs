/*
 * Reuses the inherited key command set unchanged. Configuration and an optional connection go
 * straight to the base constructor.
 */
using Brivitro.DataSources.DbConnection.Configuration;

namespace Brivitro.DataSources.DbConnection.MsFabricDataWarehouse.Commands
{
    public class PKFKCommandsSet : AzureSqlDataWarehouse.Commands.PKFKCommandsSet
    {
        public PKFKCommandsSet(ConfigurationDataBase configurationData, object connection = null) : base(configurationData, connection)
        {
        }
    }
}
