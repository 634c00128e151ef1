/*
 * Reuses the SQL Server synchronization logic for Azure SQL Edge, changing only the database type
 * it reports through the overridden property.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.SqlServer;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.AzureSQLEdge {
	class SynchronizeAzureSQLEdge : SynchronizeSqlServer {
		protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.AzureSqlDataEdge;

		public SynchronizeAzureSQLEdge(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters) {

		}
	}
}
