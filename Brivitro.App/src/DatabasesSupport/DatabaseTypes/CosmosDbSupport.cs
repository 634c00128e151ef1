/*
 * Reuses the Cosmos DB SQL support but reports its own database type and import display name.
 */
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    internal class CosmosDbSupport : CosmosDbSqlSupport, IDatabaseSupport, IDatabaseSupportShared
    {
        /// <summary>
        /// The isLite flag is ignored, so both editions show the same name.
        /// </summary>
        public override string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return "Azure Cosmos DB";
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.CosmosDB;
    }
}
