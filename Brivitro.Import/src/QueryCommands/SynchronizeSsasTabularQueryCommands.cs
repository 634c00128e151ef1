using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// An Analysis Services tabular model is read through its object model, not with SQL. The base
    /// queries are kept (tables and views, each one entry with empty text), so only the object type
    /// of each ImportQuery matters.
    /// </summary>
    public class SynchronizeSsasTabularQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeSsasTabularQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield break;
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            yield break;
        }
    }
}
