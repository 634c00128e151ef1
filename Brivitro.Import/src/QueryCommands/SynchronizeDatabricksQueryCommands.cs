using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Databricks is read through its Unity Catalog API, not with SQL: the reader acts on the
    /// object type of each import query, so the queries keep the base class's empty text and only
    /// carry the included types.
    /// </summary>
    public class SynchronizeDatabricksQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeDatabricksQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
