using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Coalesce is read through its REST API, not with SQL: one query with empty text reads the
    /// nodes as processes.
    /// </summary>
    public class SynchronizeCoalesceQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeCoalesceQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.CoalesceProcess)
        {
        }
    }
}
