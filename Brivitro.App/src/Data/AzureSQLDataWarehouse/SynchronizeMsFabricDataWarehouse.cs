/*
 * Runs the base warehouse synchronization unchanged except for the database type it reports.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.AzureSQLDataWarehouse
{
    internal class SynchronizeMsFabricDataWarehouse : SynchronizeAzureSQLDataWarehouse
    {
        public SynchronizeMsFabricDataWarehouse(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Base code that reads DatabaseType sees MsFabric here instead of the base class's value.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MsFabric;
    }
}
