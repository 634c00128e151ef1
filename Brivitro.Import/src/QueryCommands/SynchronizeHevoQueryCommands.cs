using Brivitro.Import.Interfaces;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Hevo is read through its REST API, not with SQL: every query text is empty and only the
    /// object type of each ImportQuery matters.
    /// </summary>
    public class SynchronizeHevoQueryCommands : ApiSourceQueryCommands
    {
        public SynchronizeHevoQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters,
            FilterObjectType.HevoSources,
            FilterObjectType.HevoTransformations,
            FilterObjectType.HevoDatasets,
            FilterObjectType.HevoMappings,
            FilterObjectType.HevoDestinations)
        {
        }
    }
}
