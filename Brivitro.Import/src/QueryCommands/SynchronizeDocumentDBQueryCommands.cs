using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Amazon DocumentDB is read through the MongoDB client, not with SQL: the reader acts on the
    /// object type of each import query, so the queries keep the base class's empty text and only
    /// carry the included types.
    /// </summary>
    public class SynchronizeDocumentDBQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeDocumentDBQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
