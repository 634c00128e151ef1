using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Fivetran is read through its REST API, not with SQL: one query with empty text reads the
    /// connectors as ETL programs.
    /// </summary>
    public class SynchronizeFivetranQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeFivetranQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.ETLProgram)
        {
        }
    }
}
