using Brivitro.Import.Interfaces;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Catalog queries of an Azure Synapse Analytics SQL pool (formerly Azure SQL Data Warehouse).
    /// The pool has SQL Server's sys catalog views, so the SQL Server queries are used, except that
    /// a pool has no triggers.
    /// </summary>
    public class SynchronizeAzureSQLDataWarehouseQueryCommands : SynchronizeSqlServerQueryCommands
    {
        public SynchronizeAzureSQLDataWarehouseQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return string.Empty;
        }
    }
}
